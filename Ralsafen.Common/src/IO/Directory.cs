/*
 * Static wrappers around System.IO directory calls, adding a trailing-separator rule for paths, a
 * permission probe and a best-effort recursive emptying. Combine relies on
 * EnsureTailDirectorySeparator, which uses EndsWithDirectorySeparator.
 */
using System;
using System.IO;

namespace Ralsafen.Common.IO {
    public static class Directory {
        public static string GetFullPath(string path) {
            return System.IO.Path.GetFullPath(path);
        }

        public static DirectoryInfo EnsureDirectoryCreated(string dir) {
            if (System.IO.Directory.Exists(dir)) {
                return new DirectoryInfo(dir);
            }

            return System.IO.Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Combines two strings into a path.
        /// </summary>
        public static string Combine(string path1, string path2) {
            // The result always ends with a separator: "root" and "sub" give "root", separator,
            // "sub", separator.
            return System.IO.Path.Combine(path1, EnsureTailDirectorySeparator(path2));
        }

        /// <summary>
        /// Indicates whether the access control of the specified directory can be read.
        /// </summary>
        /// <param name="path">The path to directory.</param>
        public static bool Accessible(string path) {
            // Any exception counts as not accessible, not only a denied access.
            try {
                System.IO.Directory.GetAccessControl(path);

                return true;
            }
            catch (UnauthorizedAccessException) {
                return false;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Deletes the files first, then empties and deletes each subdirectory depth first, keeping
        /// the given directory itself. Failures are logged and skipped, so some entries may remain
        /// afterwards.
        /// </summary>
        public static void Empty(string directory) {
            if (!System.IO.Directory.Exists(directory)) return;
            var emptyDirs = System.IO.Directory.EnumerateDirectories(directory);

            foreach (var file in System.IO.Directory.EnumerateFiles(directory)) {
                try {
                    System.IO.File.Delete(file);
                }
                catch (Exception ex) {
                    Logging.Logging.DebugLog(ex);
                }
            }

            foreach (var emptyDir in emptyDirs) {
                Empty(emptyDir);
                try {
                    System.IO.Directory.Delete(emptyDir);
                }
                catch (Exception ex) {
                    Logging.Logging.DebugLog(ex);
                }
            }
        }

        public static void Delete([Annotations.NotNull] string path) {
            System.IO.Directory.Delete(path);
        }

        public static void Delete([Annotations.NotNull] string path, bool recursive) {
            System.IO.Directory.Delete(path, recursive);
        }

        public static string EnsureTailDirectorySeparator(string path) {
            if (path == null)
                throw new ArgumentNullException(nameof(path));

            // Trailing whitespace is removed first, so "a/ " already ends with a separator and
            // comes back as "a/".
            path = path.TrimEnd();
            if (EndsWithDirectorySeparator(path))
                return path;

            // Keeps the path's style: a path already using AltDirectorySeparatorChar gets that
            // one, so "a/b" becomes "a/b/". An empty path becomes just DirectorySeparatorChar.
            char separator =
                path.Contains(Path.AltDirectorySeparatorChar.ToString())
                    ? Path.AltDirectorySeparatorChar
                    : Path.DirectorySeparatorChar;

            return path + separator;
        }

        private static bool EndsWithDirectorySeparator(string path) {
            if (path.Length == 0)
                return false;

            char c = path[path.Length - 1];
            return c == Path.DirectorySeparatorChar || c == Path.AltDirectorySeparatorChar;
        }
    }
}
