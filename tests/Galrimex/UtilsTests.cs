/*
 * Tests the Galrimex utility and conversion helpers against fixed expected answers: string and
 * split helpers, hashes and the string cipher, bit and byte helpers, the file logger, assembly and
 * machine information, and directory enumeration. Each instance gets a fresh temporary folder
 * path, but the folder is not created up front. The tests that touch the disk create it themselves
 * or expect the code under test to create it, which is why Dispose checks that it exists before
 * deleting it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Galrimex.Convert;
using Galrimex.Utils;
using Galrimex.Utils.ComputerInformation;
using Galrimex.Utils.Cryptography;
using Xunit;
using MD5 = Galrimex.Utils.Cryptography.MD5;

namespace Tests.Galrimex
{
    public class UtilsTests : IDisposable
    {
        /// <summary>
        /// Only HashesAndCipherRoundTrip creates this folder directly. The logger and directory
        /// tests expect Logger and EnsureDirectoryCreated to create it, together with their
        /// subfolder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (System.IO.Directory.Exists(folder)) System.IO.Directory.Delete(folder, true);
        }

        [Fact]
        public void StringHelpersGiveTheirKnownAnswers()
        {
            // The "My." prefix is dropped, the dots become spaces and the camel case is split:
            // "Namespace.FooBar" gives "Namespace Foo Bar".
            Assert.Equal("Namespace Foo Bar", Strings.SplitAndExclude("My.Namespace.FooBar", new[] { "My." }));
            // A run of capitals stays one word, so "HTML" is split only before "Parser".
            Assert.Equal("My HTML Parser", Strings.AddSpacesBeforeUpperCase("MyHTMLParser"));
            Assert.Equal("Hello", Strings.Capitalize("hELLO"));
            Assert.True(Strings.IPvalid("127.0.0.1"));
            Assert.False(Strings.IPvalid("256.0.0.1"));
            // With 2 as the last argument, the expected result keeps the first '-' and removes
            // only the second.
            Assert.Equal("a-bc", Strings.TrimStringRemoveAllChars("a-b-c", new[] { '-' }, 2));
            // Every trailing '0' goes, so "1200" becomes "12".
            Assert.Equal("12", Strings.TrimStringRemoveTail("1200", '0'));
            Assert.True(new Strings().IsStringFloat("-1.25"));
            // A trailing comma makes "1," fail, while a leading minus sign and a decimal point are
            // accepted.
            Assert.False(new Strings().IsStringFloat("1,"));
        }

        [Fact]
        public void SplitCountsGetsPiecesAndStopsAtTheLast()
        {
            // Count includes empty pieces: "a,,b" has 3. Get with no index drops the empty pieces,
            // including the one after the final ','.
            Assert.Equal(3, Strings.Split.Count("a,,b", ','));
            Assert.Equal(new[] { "a", "b" }, Strings.Split.Get("a,,b,", ','));
            Assert.Equal("b", Strings.Split.Get(1, "a,b", ','));
            // The indexed Get counts the empty pieces too, and an index past the end gives ""
            // rather than an exception.
            Assert.Equal("", Strings.Split.Get(1, "a,,b", ','));
            Assert.Equal("", Strings.Split.Get(2, "a,b", ','));
            Assert.Equal("c", Strings.Split.GetLast("a.b.c", '.'));
            // A separator inside quotes stays in its piece, the quotes are removed, and the spaces
            // around each piece are trimmed.
            Assert.Equal(new[] { "a", "b,c", "d" }, Strings.Split.SplitUnquoted("a, \"b,c\" , d", ','));
        }

        [Fact]
        public void GetUntilCharCountStopsBeforeTheCountedChar()
        {
            // The result stops just before the second '.', so "a.b.c" gives "a.b". The span
            // overload must agree, and a count beyond the two dots present returns the whole
            // string.
            Assert.Equal("a.b", Strings.GetUntilCharCount("a.b.c", '.', 2));
            Assert.Equal("a.b", Strings.GetUntilCharCount("a.b.c".AsSpan(), '.', 2).ToString());
            Assert.Equal("a.b.c", Strings.GetUntilCharCount("a.b.c", '.', 5));
        }

        [Fact]
        public void RandomStringIsAlphanumericOfTheLengthAsked()
        {
            // Letters and digits only, 32 long. Two calls matching by chance is negligible at this
            // length, so the inequality checks that both entry points give fresh values.
            var first = Strings.Random.GetRandomString(32);
            Assert.Equal(32, first.Length);
            Assert.True(first.All(char.IsLetterOrDigit));
            Assert.NotEqual(first, Strings.RandomString(32));
        }

        [Fact]
        public void HashesAndCipherRoundTrip()
        {
            // The well-known MD5 digest of "abc", expected as lowercase hex. The SHA-256 check
            // further down expects uppercase hex.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5.ComputeHashString("abc"));

            var cipher = StringCipher.Encrypt("secret text", "pass");
            // Two encryptions of the same text under the same password are expected to differ, so
            // ciphertexts cannot be compared for equality.
            Assert.NotEqual(cipher, StringCipher.Encrypt("secret text", "pass"));
            Assert.Equal("secret text", StringCipher.Decrypt(cipher, "pass"));
            string wrong;
            // A wrong password may throw CryptographicException or produce other text. Either
            // outcome passes, as long as the plaintext is not recovered.
            try
            {
                wrong = StringCipher.Decrypt(cipher, "wrong");
            }
            catch (CryptographicException)
            {
                wrong = null;
            }
            Assert.NotEqual("secret text", wrong);

            System.IO.Directory.CreateDirectory(folder);
            var file = Path.Combine(folder, "abc.txt");
            File.WriteAllText(file, "abc");
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD",
                global::Galrimex.Utils.Cryptography.HashAlgorithm.ComputeHashString(HashingAlgoTypes.SHA256, file));
        }

        [Fact]
        public void BitsAndBytes()
        {
            // Setting bit 3 of 0x0001 gives 0x0009, and clearing bit 0 of 0x000F gives 0x000E. Bit
            // 31 of a uint is the top bit, 0x80000000. For a byte, index 8 is out of range, and -1
            // is always out of range.
            Assert.Equal((ushort)0x0009, BitHelper.SetBit((ushort)0x0001, 3));
            Assert.Equal((ushort)0x000E, BitHelper.UnsetBit((ushort)0x000F, 0));
            Assert.Equal(0x80000000u, BitHelper.SetBit(0u, 31));
            Assert.True(BitHelper.IsBitSet((byte)0x80, 7));
            Assert.Throws<ArgumentOutOfRangeException>(() => BitHelper.IsBitSet((byte)1, 8));
            Assert.Throws<ArgumentOutOfRangeException>(() => BitHelper.SetBit((ushort)1, -1));

            // The output is padded with the fill character up to the length, or cut down to it.
            // The UTF-8 case shows the cut falls on a byte: "éé" is 4 bytes, and 3 keeps only the
            // first byte of the second character.
            Assert.Equal(new byte[] { 0x41, 0x42, 0x20, 0x20 }, "AB".ToCharArray().ToBytesFixedLength(4, ' '));
            Assert.Equal(new byte[] { 0x41, 0x42 }, "ABCD".ToCharArray().ToBytesFixedLength(2, ' '));
            Assert.Equal(new byte[] { 0xC3, 0xA9, 0xC3 }, "\u00e9\u00e9".ToCharArray().ToBytesFixedLength(3, '_', Encoding.UTF8));
            // Populate fills the array in place and returns that same array.
            Assert.Equal(new[] { 7, 7 }, new int[2].Populate(7));
            Assert.Equal(0x41, 'A'.ToByte());
        }

        [Fact]
        public void LoggerWritesCreatesItsFolderAndTruncates()
        {
            var path = Path.Combine(folder, "logs", "log.txt");
            // The file is shared ReadWrite, so the test can read it while the logger still has it
            // open. Flush comes before each read so the writes are on disk.
            var logger = new Logger(path, Logger.Mode.Create, Logger.Share.ReadWrite, Encoding.UTF8);
            logger.WriteLine("first");
            logger.WriteTime("second");
            logger.Flush();
            var lines = File.ReadAllLines(path);
            Assert.Equal("first", lines[0]);
            // WriteTime puts a time prefix ending in ':' before the text.
            Assert.EndsWith(":second", lines[1]);

            // Trunc empties the file while keeping the logger usable.
            logger.Trunc();
            logger.Flush();
            Assert.Equal(0, new FileInfo(path).Length);
            logger.Close();

            // This path is the existing logs folder, not a file, so the logger comes up disabled,
            // and writing to it must not throw.
            var disabled = new Logger(Path.Combine(folder, "logs"), Logger.Mode.Open);
            Assert.False(disabled.Enabled);
            disabled.WriteLine("nothing");
        }

        [Fact]
        public void AssemblyInfoIsReadFromTheAssembly()
        {
            // The title and version are expected from the test assembly's own attributes. The
            // static AssemblyUtility.AssemblyInfo must give the same title here.
            var info = AssemblyInfoExtractor.GetFromAssembly(Assembly.GetExecutingAssembly());
            Assert.Equal("Tests", info.Title);
            Assert.Equal("1.0.0.0", info.AssemblyVersion);
            Assert.Equal("Tests", AssemblyUtility.AssemblyInfo.Title);
        }

        [Fact]
        public void ComputerInformationOnThisMachine()
        {
            Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().Id, ProcessInformation.CurrentProcessId);
            // On Unix, OS.Name is expected to throw NotSupportedException. No other platform is
            // checked.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Assert.Throws<NotSupportedException>(() => OS.Name);
        }

        [Fact]
        public void DirectoryEmptiesAndEnumeratesByPatterns()
        {
            var sub = Path.Combine(folder, "sub");
            global::Galrimex.Utils.IO.Directory.EnsureDirectoryCreated(sub);
            File.WriteAllText(Path.Combine(folder, "a.txt"), "");
            File.WriteAllText(Path.Combine(folder, "b.log"), "");
            File.WriteAllText(Path.Combine(sub, "c.txt"), "");

            // Several patterns are matched in one call, but only at the top level: c.txt in the
            // subfolder is not found. The names are sorted because the enumeration order is not
            // fixed.
            var found = global::Galrimex.Utils.IO.Directory.EnumerateFiles(folder, new[] { "*.txt", "*.log" })
                .Select(Path.GetFileName).OrderBy(n => n);
            Assert.Equal(new[] { "a.txt", "b.log" }, found);

            global::Galrimex.Utils.IO.Directory.Empty(folder);
            Assert.True(System.IO.Directory.Exists(folder));
            Assert.Empty(System.IO.Directory.EnumerateFileSystemEntries(folder));
        }
    }
}
