/*
 * File-system helpers: file enumeration with several patterns, create-if-missing, and recursive
 * emptying of a directory. Empty catches failures on single entries, reports each through the
 * static OnError event with a null sender, and carries on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Galrimex.Utils.IO
{
  public static class Directory {
    public static event EventHandler<Exception> OnError; 

    /// <summary>
    /// Enumeration is lazy. A file that matches more than one pattern is yielded once per pattern,
    /// so *.txt plus *.* returns text files twice.
    /// </summary>
    public static IEnumerable<string> EnumerateFiles(string path, IEnumerable<string> searchPatterns, SearchOption searchOption = SearchOption.TopDirectoryOnly) 
      => searchPatterns.SelectMany(searchPattern => System.IO.Directory.EnumerateFiles(path, searchPattern, searchOption));

    public static void EnsureDirectoryCreated(string dir)
    {
      if (!System.IO.Directory.Exists(dir))
      {
        System.IO.Directory.CreateDirectory(dir);
      }
    }

    public static void Empty(string directory)
    {
      if (!System.IO.Directory.Exists(directory)) return;
      foreach (var file in System.IO.Directory.EnumerateFiles(directory)) {
        try {
          File.Delete(file);
        } catch (Exception e) {
          InvokeOnError(e);
        }
      }

      foreach (var subDir in System.IO.Directory.EnumerateDirectories(directory)) {
        try {
          // The subdirectory is emptied first because a non-recursive Directory.Delete fails on a
          // non-empty directory. If any file inside could not be removed, that Delete throws and
          // is reported. The top directory itself always remains.
          Empty(subDir);
          System.IO.Directory.Delete(subDir);
        } catch (Exception e) {
          InvokeOnError(e);
        }
      }
    }

    private static void InvokeOnError(Exception e) { 
      OnError?.Invoke(null, e);
    }
  }
}
