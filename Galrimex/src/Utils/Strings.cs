/*
 * String helpers: splitting and picking pieces, format checks (IPv4 text, hex, signed digits,
 * decimals), stripping or trimming characters, counting characters, inserting spaces before
 * capitals, and random strings through the nested Random class. The obsolete top-level split
 * helpers take a one-based index, while Split.Get takes a zero-based one. SplitStringGetIndex,
 * SplitString and IsStringFloat are instance methods and need a Strings object; the rest are
 * static.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Text;

using R = Galrimex.Utils.Strings.Random;

namespace Galrimex.Utils
{
  public class Strings
  {
    /// <summary>Returns a random alphanumeric string.</summary>
    /// <param name="length">Length of the random string</param>
    /// <returns>A random string</returns>
    public static string RandomString(int length) => R.GetRandomString(length);

    #region SplitStringGetIndex, GetStringFromSplit, SplitString Methods

    /// <param name="index">
    /// Start index: 1
    /// </param>
    /// <example>
    /// SplitStringGetIndex(1, "test.ip", ".") will return "test". 
    /// </example>
    [Obsolete("Please use GetStringFromSplit instead", false)]
    public string SplitStringGetIndex(int index, string str, string sepStr)
    {
      // Each character of sepStr acts as its own separator, so "-." splits on both hyphen and
      // period, and empty pieces are kept.
      string[] strArr = str.Split(sepStr.ToCharArray());
      // index is one-based: 1 returns strArr[0]. Zero, a negative value or a value past the piece
      // count gives an empty string.
      if (index >= 1 && index <= strArr.Length)
      {
        return strArr[index - 1];
      }
      return string.Empty;
    }

    [Obsolete("Please use Galrimex.Utils.Strings.Split.GetSplitIndex instead", false)]
    public static string GetStringFromSplit(int index, string str, string sepStr)
    {
      // An empty str returns before sepStr is used. "a.b" with index 2 and "." gives "b".
      if (str == null) throw new ArgumentNullException(nameof(str));
      if (str.Length == 0) return string.Empty;
      string[] strArr = str.Split(sepStr.ToCharArray());
      if (index >= 1 && index <= strArr.Length)
      {
        return strArr[index - 1];
      }
      return string.Empty;
    }

    [Obsolete("Please use System.string.Split(...) instead", false)]
    public string[] SplitString(string str, string sepStr, out int numOfItems)
    {
      string[] strArr = str.Split(sepStr.ToCharArray());
      // Empty pieces are counted, so "a,,b" with "," gives 3.
      numOfItems = strArr.Length;
      return strArr;
    }
    #endregion

    #region IPValid-methods

    public static bool IPvalid(String ip)
    {
      if (String.IsNullOrWhiteSpace(ip))
        return false;

      string[] ipParts = ip.Split('.');

      if (ipParts.Length != 4)
        return false;

      return ipParts.All(r =>
      {
        byte tmp;
        return Byte.TryParse(r, out tmp);
      });
    }
    #endregion IPValid-methods

    #region RemoveSpace, SplitAndExclude, AddSpacesBeforeUppercase Methods

    public static string RemoveSpace(string str)
    {
      if (str == null) throw new ArgumentNullException(nameof(str));
      if (str.Length == 0) return string.Empty;
      // Only the ASCII space is removed; tabs and other whitespace remain.
      return str.Replace(" ", "");
    }

    public static string SplitAndExclude(Type type, string[] exclude) {
      // A null type becomes an empty name and an empty result, but a null exclude still throws,
      // because it is checked before the empty shortcut.
      return SplitAndExclude(type?.FullName ?? "", exclude);
    }

    public static string SplitAndExclude(string str, string[] exclude)
    {
      if (str == null) throw new ArgumentNullException(nameof(str));
      if (exclude == null) throw new ArgumentNullException(nameof(exclude));
      if (str == string.Empty) return string.Empty;
      // Exclusions are removed in array order wherever they occur. For
      // "Galrimex.Utils.IO.Directory" with {"Galrimex."}: "Utils.IO.Directory", then "Utils IO
      // Directory" after the dots become spaces, which AddSpacesBeforeUpperCase leaves as "Utils
      // IO Directory".
      foreach (string ex in exclude)
      {
        str = str.Replace(ex, "");
      }
      str = str.Replace(".", " ").Trim();
      return AddSpacesBeforeUpperCase(str);
    }

    /// <summary>
    /// Whitespace after the first character is dropped, and a space is inserted only before a
    /// capital. So "my Name" stays "my Name", but "my name" becomes "myname".
    /// </summary>
    public static string AddSpacesBeforeUpperCase(string nonSpacedString) 
    {
      if (nonSpacedString == null) throw new ArgumentNullException(nameof(nonSpacedString));
      if (nonSpacedString == string.Empty) return string.Empty;
      var newText = new StringBuilder(nonSpacedString.Length * 2);
      newText.Append(nonSpacedString[0]);
      for (var i = 1; i < nonSpacedString.Length; i++)
      {
        char currentChar = nonSpacedString[i];
        if (char.IsWhiteSpace(currentChar)) { continue; }

        char prevChar = nonSpacedString[i - 1];
        // At the last index nextChar is the current character. A final capital after a lowercase
        // letter gets a space ("abC" gives "ab C"), but one after a capital does not ("ABC"
        // stays).
        char nextChar = i < nonSpacedString.Length - 1 ? nonSpacedString[i + 1] : nonSpacedString[i];
        // A capital between two capitals gets no space, so acronyms stay together. "HTMLParser"
        // gives "HTML Parser" because P follows L but is followed by a lowercase letter.
        if (char.IsUpper(currentChar) && !char.IsWhiteSpace(nextChar) && !(char.IsUpper(prevChar) && char.IsUpper(nextChar)))
        {
          newText.Append(' ');
        }
        else if (i < nonSpacedString.Length && char.IsUpper(currentChar))
        {
          if (!char.IsWhiteSpace(nextChar) && !char.IsUpper(nextChar))
            newText.Append(' ');
        }

        newText.Append(currentChar);
      }

      return newText.ToString();
    }

    #endregion

    #region IsHexString, IsStringDigit, IsStringFloat

    public static bool IsHexString(string str)
    {
      // The prefix must be lowercase "0x", so "0X1F" is false. Later characters must be 0-9, a-f
      // or A-F. "0x" alone has nothing to reject and returns true.
      if (!str.StartsWith("0x")) return false;
      for (var i = 2; i < str.Length; i++)
      {
        if ((str[i] >= '0' && str[i] <= '9') || (str[i] >= 'a' && str[i] <= 'f') || (str[i] >= 'A' && str[i] <= 'F'))
        { }
        else
        {
          return false;
        }
      }
      return true;
    }

    public static bool IsStringDigit(string str)     {
      var start = 0;
      // One leading minus is skipped. "" and "-" return true because the loop has nothing to
      // reject. char.IsDigit accepts any Unicode decimal digit, not only ASCII.
      if (str.StartsWith("-")) start = 1;
      for (var i = start; i < str.Length; i++)
      {
        if (char.IsDigit(str, i)) { }
        else
        {
          return false;
        }
      }
      return true;
    }

    public bool IsStringFloat(string str)     {
      var start = 0;
      if (str.StartsWith("-")) start = 1;
      for (var i = start; i < str.Length; i++)
      {
        if (char.IsDigit(str, i) || str[i] == ',' || str[i] == '.') { }
        else
        {
          return false;
        }
      }

      // Only the first comma and the first period must each be followed by a digit. "1.5" and
      // "1,5" pass, "1." and "1.,5" fail, and "1.2.3" and "1,000.5" pass.
      if (StrContains(str, ','))     {
        if (str.IndexOf(",") == str.Length - 1 || !char.IsDigit(str, str.IndexOf(",") + 1))
          return false;
      }

      if (StrContains(str, '.'))     {
        if (str.IndexOf(".") == str.Length - 1 || !char.IsDigit(str, str.IndexOf(".") + 1))
          return false;
      }
      return true;
    }
    #endregion

    #region ValidateString, Capitalize, ToLower

    public static string ValidateString(string str)
    {
      // Null becomes a single space, not an empty string; "" comes back unchanged.
      return str ?? " ";
    }

    public static string Capitalize(string str)
    {
      if (str == null) return null;
      if (str == string.Empty) return string.Empty;

      var strOut = string.Empty;
      // The whole string is lowercased with the current culture, then the first character is
      // upper-cased: "hELLO" gives "Hello".
      var chars = str.ToLower().ToCharArray();
      var capChar = chars[0].ToString().ToUpper();
      chars[0] = capChar[0];
      for (var i = 0; i < chars.Length; i++)
        strOut += chars[i].ToString();

      return strOut;
    }

    /// <inheritdoc cref="Capitalize"/>
    /// <remarks>
    /// Now marked as obsolete! Use <see cref="Capitalize"/> instead. 
    /// </remarks>
    [Obsolete("Please use Galrimex.Utils.String.Capitalize instead", false)]
    public static string ToLower(string str) => Capitalize(str);

    #endregion

    #region TrimCase, TrimString, TrimStringRemoveAllAlpha, TrimStringRemoveAllNumbers, TrimStringRemoveAllChars Methods

    public static string TrimCase(string text)     {
      if (text == string.Empty) return string.Empty;
      // The first character is taken before lowercasing and then upper-cased, so "aBC" gives
      // "Abc", the same result as Capitalize.
      var firstChar = text[0];
      text = text.ToLower();
      text = text.Substring(1, text.Length - 1);
      text = firstChar.ToString().ToUpper() + text;
      return text;
    }

    // Methods made to get the proper string format.
    public static string TrimStringRemoveLeading(string str, char c)     {
      // Returns the rest of the string from the first character that is not c: ("00120", '0')
      // gives "120". Input that is empty or made only of c gives "".
      var chars = str.ToCharArray();
      for (var i = 0; i < str.Length; i++)
      {
        if (chars[i] != c)
        {
          return str.Substring(i, str.Length - i);
        }
      }
      return string.Empty;
    }

    public static string TrimStringRemoveTail(string str, char c)     {
      var chars = str.ToCharArray();
      // Cuts after the last character that is not c: ("12000", '0') gives "12". Input that is
      // empty or made only of c gives "".
      for (var i = str.Length - 1; i >= 0; i--)
      {
        if (chars[i] != c)
        {
          return str.Substring(0, i + 1);
        }
      }
      return string.Empty;
    }

    public static string TrimStringRemoveStartsWith(string str, string c)     {
      // Removes the prefix once, so ("aab", "a") gives "ab". string.StartsWith(string) compares
      // with the current culture.
      if (str.StartsWith(c))
      {
        return str.Substring(c.Length, str.Length - c.Length);
      }
      return str;
    }

    // Methods made to clean the string
    public static string TrimStringRemoveAllAlpha(string str)     {
      if (str == null) throw new ArgumentNullException(nameof(str));
      if (str.Length == 0) return string.Empty;

      // Keeps only ASCII '0'-'9' and drops everything else, spaces and punctuation included: "a1-2
      // b3" gives "123".
      var chars = str.ToCharArray();
      var sb = new StringBuilder(chars.Length);
      foreach(char ch in chars) { 
        if(ch >='0' && ch <= '9') sb.Append(ch);
      }
      return sb.ToString();
    }

    public static string TrimStringRemoveAllNumbers(string str)     {
      if (str == null) throw new ArgumentNullException(nameof(str));
      if (str.Length == 0) return string.Empty;

      var chars = str.ToCharArray();
      var sb = new StringBuilder(chars.Length);
      foreach (char ch in chars)
      {
        // Drops only ASCII '0'-'9'; non-ASCII digits and all other characters stay.
        if (!(ch >= '0' && ch <= '9')) sb.Append(ch);
      }
      return sb.ToString();
    }

    /// <summary>
    /// Returns the text before the count-th occurrence of c: ("a.b.c", '.', 2) gives "a.b". If c
    /// occurs fewer than count times, or count is zero or negative, the pre-incremented counter
    /// never equals count and the whole string returns.
    /// </summary>
    public static string GetUntilCharCount(string str, char c, int count) {
      if (str == null) throw new ArgumentNullException(nameof(str));
      if (str.Length == 0) return str;

      var sb = new List<char>();
      var numOfSkippedChar = 0;
      foreach (var ch in str) {
        if (ch == c) { 
          if(++numOfSkippedChar == count) { 
            break;
          }
        }
        sb.Add(ch);
      }
      return new string(sb.ToArray());
    }

    public static ReadOnlySpan<char> GetUntilCharCount(ReadOnlySpan<char> str, char c, int count) {
      if (str == null) throw new ArgumentNullException(nameof(str));
      if (str.Length == 0) return str;

      var index = 0;
      var numOfSkippedChar = 0;
      for (; index < str.Length; index++) {
        var ch = str[index];
        if (ch == c && ++numOfSkippedChar == count) {
          break;
        }
      }

      return str.Slice(0, index);
    }

    public static string TrimStringRemoveAllChars(string str, char[] c) {

      return TrimStringRemoveAllChars(str, c, 0);
    }

    /// <summary>
    /// startIdx must lie in 0..Length-1. It is checked after the empty shortcut, so an empty str
    /// returns "" for any startIdx. Characters before startIdx are copied unchanged: ("a-b_c",
    /// {'-','_'}, 2) gives "a-bc".
    /// </summary>
    public static string TrimStringRemoveAllChars(string str, char[] c, int startIdx)     {
      if (str == null) throw new ArgumentNullException(nameof(str));
      if (str.Length == 0) return string.Empty;
      if (startIdx >= str.Length) throw new ArgumentOutOfRangeException(nameof(startIdx));
      if (startIdx < 0) throw new ArgumentOutOfRangeException(nameof(startIdx));

      var isHaveRemovingChars = false;
      var sb = new StringBuilder(str.Length);
      if (startIdx > 0) sb.Append(str.Substring(0, startIdx));
      var chars = str.ToCharArray();
      for (var i = startIdx; i < str.Length; i++)
      {
        foreach (var t in c)
        {
          if (chars[i] == t)
          {
            isHaveRemovingChars = true;
            break;
          }
        }
        if(!isHaveRemovingChars)
          sb.Append(chars[i]);
        // Resetting the flag for each character means a match drops only that one character.
        isHaveRemovingChars = false;
      }

      return sb.ToString();
    }

    /// <summary>
    /// Removes every c from the whole string; there is no start index to check here.
    /// </summary>
    public static string TrimStringRemoveAllChars(string str, char c)     {
      if (str == null) throw new ArgumentNullException(nameof(str));

      return str.Replace(c.ToString(), "");
    }

    public static string TrimStringRemoveAllChars(string str, char c, int startIdx)     {
      if (str == null) throw new ArgumentNullException(nameof(str));
      if (str.Length == 0) return string.Empty;
      if (startIdx >= str.Length) throw new ArgumentOutOfRangeException(nameof(startIdx));
      if (startIdx < 0) throw new ArgumentOutOfRangeException(nameof(startIdx));

      // This scans the whole string, including the part before startIdx. If c is absent, str
      // returns unchanged without copying.
      if (!str.Contains(c)) return str;

      var sb = new StringBuilder(str.Length);

      if (startIdx > 0) sb.Append(str.Substring(0, startIdx));
      var chars = str.ToCharArray(startIdx, (str.Length - startIdx));
      foreach (var t in chars)
      {
        if (t != c)
        {
          sb.Append(t);
        }
      }
      return sb.ToString();
    }

    // Methods made to see if string contains given char
    public static bool StrContains(string str, char c)     {
      if (str == null) throw new ArgumentNullException(nameof(str));
      if (str.Length == 0) return false;
      foreach (var ch in str)
      {
        if (ch == c)
        {
          return true;
        }
      }
      return false;
    }

    public static bool StrContains(string str, string value)     {
      if (str == null) throw new ArgumentNullException(nameof(str));
      if (value == null) throw new ArgumentNullException(nameof(value));
      if (str.Length == 0) return false;
      // An empty value returns false here, whereas string.Contains("") would return true.
      if (value.Length == 0) return false;
      return str.Contains(value);
    }

    public static bool StrContainsNo(string str, char c, int no)     {
      // True when c occurs exactly no times; no = 0 tests for absence. A null str throws via
      // CountChars.
      return CountChars(str, c) == no;
    }

    // Methods made to count chars inside a string

    public static int CountChars(byte[] data, char c) {
      if (data == null) throw new ArgumentNullException(nameof(data));
      if (data.Length == 0) return 0;

      var count = 0;
      foreach (var ch in data) {
        // c is cast to byte, so only its low eight bits are compared: 'A' matches byte 0x41.
        if (ch == (byte)c) {
          count++;
        }
      }
      return count;
    }

    public static int CountChars(string str, char c)     {
      if (str == null) throw new ArgumentNullException(nameof(str));
      if (str.Length == 0) return 0;
      
      var count = 0;
      foreach (var ch in str)
      {
        if (ch == c)
        {
          count++;
        }
      }
      return count;
    }

    #endregion

    public static class Random {
      private static readonly RandomStringBuilder RandomStringBuilder = new RandomStringBuilder();

      /// <summary>Returns a random alphanumeric string.</summary>
      /// <param name="length">Length of the random string</param>
      /// <returns>A random string</returns>
      public static string GetRandomString(int length) {
        // Every call goes through the one static builder instance and sets its length before each
        // Build.
        return Random.RandomStringBuilder.SetLength(length).Build();
      }
    }

    public static class Split {
      public static int Count(string str, char c) {
        if (str == null) throw new ArgumentNullException(nameof(str));
        // Counts the pieces a split on c would give, empty ones included: "a,,b" gives 3, while ""
        // and "abc" each give 1.
        if (str.Length == 0) return 1;
        var count = 0;
        foreach (var ch in str)
        {
          if (ch == c)
          {
            count++;
          }
        }
        return count + 1;
      }

      /// <summary>
      /// Yields only non-empty pieces, lazily: ",a,,b," yields "a" and "b". Because this is an
      /// iterator, the null check runs only when enumeration starts, not at the call.
      /// </summary>
      public static IEnumerable<string> GetSplit(string s, char separator) {
        if (s == null) throw new ArgumentNullException(nameof(s));
        if (s.Length == 0) yield break;
        int l = s.Length;
        int i = 0;
        int j = s.IndexOf(separator, 0, l);

        if (j == -1)
        {
          yield return s;
          yield break;
        }

        while (j != -1)
        {
          if (j - i > 0)
          {
            yield return s.Substring(i, j - i);
          }

          i = j + 1;
          j = s.IndexOf(separator, i, l - i);
        }

        if (i < l)
        {
          yield return s.Substring(i, l - i);
        }
      }

      public static string[] Get(string str, char separator)
      {
        if (str == null) throw new ArgumentNullException(nameof(str));

        if (str.Length == 0) return Array.Empty<string>();

        // Gives the same pieces as GetSplit, but eagerly as an array.
        return str.Split(new [] {separator}, StringSplitOptions.RemoveEmptyEntries);
      }

      public static string GetSplitIndex(int splitIndex, string str, char separator) => Get(splitIndex, str, separator);

      public static string Get(int splitIndex, string str, char separator)
      {
        // splitIndex is zero-based and counts empty pieces, unlike Get(string, char). (1, "a,,b",
        // ',') gives "" and (2, ...) gives "b". An index at or past Count gives "". A negative
        // index skips the loop and returns the first piece, "a". A null str throws inside Count.
        if (splitIndex >= Count(str, separator))
          return string.Empty;

        var stringOut = str;
        for (var i = 0; i < splitIndex; i++)
        {
          var ind = stringOut.IndexOf(separator);
          stringOut = stringOut.Substring(ind + 1, stringOut.Length - (ind + 1));
        }

        if (Strings.StrContains(stringOut, separator))
        {
          return stringOut.Substring(0, stringOut.IndexOf(separator));
        }

        return stringOut;
      }

      public static string GetLast(string str, char separator)
      {
        if (str == null) throw new ArgumentNullException(nameof(str));
        if (str.Length == 0) return string.Empty;

        // ("a.b.c", '.') gives "c". A trailing separator gives "", and no separator gives the
        // whole string.
        var lastIndexOf = str.LastIndexOf(separator);
        if (lastIndexOf < 0)
        {
          return str;
        }

        return str.Substring(lastIndexOf + 1);
      }

      /// <summary>
      /// Splits on any delimiter outside double-quoted sections. Quote characters are dropped, each
      /// piece is trimmed, and empty pieces are skipped. `a, "b,c" ,d` with ',' gives a, b,c and d.
      /// </summary>
      public static List<string> SplitUnquoted(string stringToSplit, params char[] delimiters)
      {
        var output = new List<string>();
        var insideQuoteSection = false;

        // The local helper trims the collected text, adds it to output when it is non-empty, and
        // returns a fresh builder that the caller must assign to continue.
        StringBuilder Clear(StringBuilder stringBuilder, ref bool b, string s) {
          s = s.Trim();
          if (s != "") output.Add(s);
          return new StringBuilder();
        };

        var stringBuilder = new StringBuilder();

        for (var i = 0; i < stringToSplit.Length; i++) {
          var c = stringToSplit[i];

          if (c == '\"') {
            insideQuoteSection = !insideQuoteSection;
          } else if (delimiters.Contains(c) && !insideQuoteSection) {
            stringBuilder = Clear(stringBuilder, ref insideQuoteSection, stringBuilder.ToString());
          } else {
            stringBuilder.Append(c);
          }
        }

        // Flushes the text after the last delimiter. With an unbalanced quote, everything after
        // that quote stays in one piece.
        Clear(stringBuilder, ref insideQuoteSection, stringBuilder.ToString());

        return output;
      }
    }
  }
}
