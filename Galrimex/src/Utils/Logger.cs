using System;
using System.IO;
using System.Text;
using System.Globalization;

namespace Galrimex.Utils
{
  /// <summary>
  /// General purpose logger class
  /// </summary>
  /// <remarks>
  /// This is a general purpose file logging utility object.
  /// Can be used to output to different files.  See 
  /// examples for sample usage.
  /// </remarks>
  /// <example><code>
  ///  //Log file - trunced on open
  ///  Logger log= new Logger(@"g:\log.txt",Logger.Mode.Create);
  ///  // show timestamp in the time-only format
  ///  log.TimeStampFormat="t";
  ///  //Output client connection
  ///  log.WriteLine("Client connected"); 
  ///  log.WriteDateTime("Client IP:"+client.Client.RemoteEndPoint.ToString());
  ///  log.WriteDateTime("Recieved pkg #:"+recv+ " Bytes"); 
  ///  //close file
  ///  log.Close();
  ///  //Output to a different file into a different directory
  ///  //creates directory if not exists, preserves existing file
  ///  Logger log2=new Logger(@"g:\logs\log.txt",Logger.Mode.Append);
  ///  log2.WriteLine("Logging client connections");
  ///  log2.Close();
  /// </code></example>

  public class Logger
  {
    /// <summary>
    /// Values map one to one onto FileMode so the constructor can cast them straight across.
    /// </summary>
    public enum Mode
    {
      CreateNew = FileMode.CreateNew,
      Create = FileMode.Create,
      Open = FileMode.Open,
      OpenOrCreate = FileMode.OpenOrCreate,
      Truncate = FileMode.Truncate,
      Append = FileMode.Append,
    }

    /// <summary>
    /// Values match FileShare so a combined flag casts through unchanged.
    /// </summary>
    [Flags]
    public enum Share
    {
      None = FileShare.None,
      Read = FileShare.Read,
      Write = FileShare.Write,
      ReadWrite = FileShare.ReadWrite,
      Delete = FileShare.Delete,
      Inheritable = FileShare.Inheritable,
    }

    private StreamWriter _streamWriter;
    readonly object _sync = new object();
    /// <summary>
    /// Volatile so a change to Enabled on one thread is seen by writers on others without taking
    /// the lock.
    /// </summary>
    private volatile bool _enabled = true;

    /// <summary>
    /// Date and Time for logging
    /// </summary>
    public string DateTimeStampFormat { get; set; } = @"yyyy-MM-dd HH:mm:ss.fff";

    /// <summary>
    /// Time only for log when using consecutive log messages
    /// </summary>
    public string TimeStampFormat { get; set; } = @"HH:mm:ss.fff";

    /// <summary>
    /// Default UTF8 encoding is used by Write(),WriteLine() 
    /// </summary>
    public Encoding Encoding { get; } = Encoding.UTF8;

    /// <summary>
    /// Open a new logging file
    /// </summary>
    /// <param name="path">Log file to create</param>
    public Logger(string path) : this(path, Mode.Append)
    {
    }

    public Logger(string path, Mode mode) : this(path, mode, Share.ReadWrite, Encoding.UTF8)
    {
    }

    public Logger(string path, Mode mode, Share share) : this(path, mode, share, Encoding.UTF8)
    {
    }

    /// <summary>
    /// Any failure opening the file leaves the logger disabled instead of throwing, so every later
    /// write quietly does nothing.
    /// </summary>
    public Logger(string path, Mode mode, Share share, Encoding encoding)
    {
      try
      {
        //set the name of the log file to write
        FileName = path;
        // This replaces the UTF8 default the property starts with.
        Encoding = encoding;
        //create the directory if it doesn't exist...

        if (!string.IsNullOrEmpty(Path.GetDirectoryName(path)) && !Directory.Exists(Path.GetDirectoryName(path)))
        {
          // Only attempted when the path has a directory part; a bare file name opens in the
          // current directory.
          Directory.CreateDirectory(Path.GetDirectoryName(path));
        }

        var fileStream = File.Open(path, (FileMode)mode, FileAccess.Write, (FileShare)share);
        _streamWriter = new StreamWriter(fileStream, encoding);
      }
      catch (Exception)
      {
        _enabled = false;
      }
    }

    public string FileName { get; }

    public bool AutoFlush { get; set; }

    public bool Enabled
    {
      // Reports false after a failed open even if the caller sets it to true, because the writer
      // is still null.
      get => _enabled && _streamWriter != null;
      set => _enabled = value;
    }

    /// <summary>
    /// Write a message to the log file
    /// </summary>
		public void Write(string logMessage)
    {
      if (!_enabled) return;
      if (_streamWriter == null) return;
      try
      {
        lock (_sync)
        {
          // Despite the summary, this still ends the message with a newline, the same as
          // WriteLine.
          _streamWriter.WriteLine(logMessage);
          if (AutoFlush) _streamWriter.Flush();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Write a message with a different timestamp to the log file
    /// </summary>
    public void Write(string time, string logMessage)
    {
      if (!_enabled) return;
      if (_streamWriter == null) return;
      try
      {
        lock (_sync)
        {
          // An empty time writes the message alone; a null time is joined as nothing, giving the
          // same output.
          if (time != string.Empty)
            _streamWriter.WriteLine(time + logMessage);
          else
            _streamWriter.WriteLine(logMessage);
          if (AutoFlush) _streamWriter.Flush();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Write  message and newline to the log file
    /// </summary>
    public void WriteLine(string logMessage)
    {
      if (!_enabled) return;
      if (_streamWriter == null) return;
      try
      {
        lock (_sync)
        {
          _streamWriter.WriteLine(logMessage);
          if (AutoFlush) _streamWriter.Flush();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Write a message to the log file preceded by date information
    /// </summary>
    public void WriteDateTime(string logMessage)
    {
      if (!_enabled) return;
      if (_streamWriter == null) return;
      try
      {
        lock (_sync)
        {
          // Invariant culture keeps the stamp layout fixed whatever the machine's regional
          // settings are.
          _streamWriter.WriteLine(DateTime.Now.ToString(DateTimeStampFormat, CultureInfo.InvariantCulture) + ":" +
                                 logMessage);
          if (AutoFlush) _streamWriter.Flush();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Write a message to the log file preceded by timestamp only for consecutive logged events
    /// </summary>
    public void WriteTime(string logMessage)
    {
      if (!_enabled) return;
      if (_streamWriter == null) return;
      try
      {
        lock (_sync)
        {
          _streamWriter.WriteLine(DateTime.Now.ToString(TimeStampFormat, CultureInfo.InvariantCulture) + ":" + logMessage);
          if (AutoFlush) _streamWriter.Flush();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Flushes any unlogged messages to the logging file
    /// </summary>
    public void Flush()
    {
      if (!_enabled) return;
      if (_streamWriter == null) return;
      try
      {
        lock (_sync)
        {
          _streamWriter.Flush();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Trunc a logging file - only meaningful for an open file stream
    /// </summary>
    public void Trunc()
    {
      // Runs even when disabled, so a disabled logger with an open writer can still be truncated.
      if (_streamWriter == null) return;
      try
      {
        lock (_sync)
        {
          _streamWriter.Close();
          // The new writer always uses UTF8 and ignores the chosen mode, share and encoding.
          _streamWriter = File.CreateText(FileName);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Close an open log file
    /// </summary>
    public void Close()
    {
      // The writer is not set to null, so later writes hit a closed writer and are swallowed by
      // the catch blocks.
      if (_streamWriter == null) return;
      try
      {
        lock (_sync)
        {
          _streamWriter.Close();
        }
      }
      catch
      {
      }
    }
  }
}
