/*
 * Collects log entries from any thread into a concurrent buffer and hands them to subscribed
 * targets from one background thread that wakes every 300 ms. Subscribe and Unsubscribe update the
 * id map at once, but only queue the change to the target list, which the worker applies at the
 * start of its next pass. The worker starts with the first Subscribe, and entries logged before
 * then wait in the buffer. With KeepLogs on, everything sent is also kept, so a target added later
 * receives that history first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Media;
using Ralsafen.Interfaces;
using Ralsafen.Interfaces.ApplicationSettings;

namespace Ralsafen.Common.Logging {
    public class LoggingService : ILoggingService {
        private const int ProcessFrequencyInMs = 300;
        /// <summary>
        /// Filled by _Log on caller threads and drained only by the worker in Process.
        /// </summary>
        private readonly ConcurrentQueue<ILog> _bufferedLogs = new ConcurrentQueue<ILog>();
        /// <summary>
        /// History replayed to new targets. It holds entries after any line splitting and is
        /// emptied at each pass while KeepLogs is off.
        /// </summary>
        private readonly List<ILog> _logStorage = new List<ILog>(capacity: 200);
        /// <summary>
        /// Read and changed only on the worker thread, except in Dispose after the worker has
        /// ended.
        /// </summary>
        private readonly List<ILogTarget> _logTargets = new List<ILogTarget>(capacity: 3);
        private readonly object _logTargetsLock = new object();
        private readonly ConcurrentQueue<ILogTarget> _addLogTargets = new ConcurrentQueue<ILogTarget>();
        private readonly ConcurrentQueue<ILogTarget> _removeLogTargets = new ConcurrentQueue<ILogTarget>();
        /// <summary>
        /// Updated on the caller's thread, so IsSubscribed and GetLogger see a change before the
        /// worker applies it; it also backs the uniqueness check on LoggerId.
        /// </summary>
        private readonly ConcurrentDictionary<string, ILogTarget> _loggerIdToLogTargetMap = new ConcurrentDictionary<string, ILogTarget>();

        private readonly Thread _loggingServiceThread;

        private volatile bool _enabled = true;
        private volatile bool _keepLogs = true;
        private volatile bool _clear;
        /// <summary>
        /// Number of entries taken in one pass, read once so that entries arriving during the pass
        /// wait for the next one.
        /// </summary>
        private volatile int _logCount;
        private volatile bool _disposed;
        private volatile bool _splitLogsOnNewLine;
        private volatile bool _active;
        private volatile bool _subscribersUpdated;

        public LoggingService(ILoggingSettings loggingSettings) {
            Settings = loggingSettings;
            Settings.PropertyChanged += SettingsOnPropertyChanged;
            _splitLogsOnNewLine = Settings.SplitLogsOnNewLine;
            // The thread is created but not started here; Subscribe starts it.
            _loggingServiceThread = new Thread(Run) {IsBackground = true, Priority = ThreadPriority.Normal, Name = "LoggingService"};
        }

        /// <summary>
        /// Only SplitLogsOnNewLine is copied, whichever property changed; the worker reads the copy
        /// on its next pass.
        /// </summary>
        private void SettingsOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            _splitLogsOnNewLine = Settings.SplitLogsOnNewLine;
        }

        public ILoggingSettings Settings { get; }

        public bool Enabled {
            get => _enabled;
            set => _enabled = value;
        }

        /// <summary>
        /// Set by the worker after it applies subscriber changes, so it lags Subscribe and
        /// Unsubscribe by up to one pass.
        /// </summary>
        public bool HasSubscribers { get; private set; }

        public bool KeepLogs {
            get => _keepLogs;
            set => _keepLogs = value;
        }

        public bool IsSubscribed(string loggerId) => _loggerIdToLogTargetMap.ContainsKey(loggerId);

        public void Subscribe(ILogTarget logTarget) {
            if (logTarget == null) throw new ArgumentNullException(nameof(logTarget));
            if (string.IsNullOrEmpty(logTarget.LoggerId)) throw new ArgumentException("LoggerId must be a valid identifier", nameof(logTarget));
            // A duplicate LoggerId throws. Unsubscribe removes the id from the map at once, so the
            // same id can be subscribed again right away.
            if (_loggerIdToLogTargetMap.ContainsKey(logTarget.LoggerId)) throw new ArgumentException("LoggerId must be unique");

            // Start may be called only once per thread, so _active, checked and set under the
            // lock, keeps a second Subscribe from starting it again.
            lock (_logTargetsLock) {
                if (!_active) {
                    _active = true;
                    _loggingServiceThread.Start();
                }
            }
            _loggerIdToLogTargetMap.TryAdd(logTarget.LoggerId, logTarget);
            // The target receives logs only after the worker's next pass moves it into
            // _logTargets.
            _addLogTargets.Enqueue(logTarget);
            _subscribersUpdated = true;
        }

        public void Unsubscribe(ILogTarget logTarget) {
            if (logTarget == null) throw new ArgumentNullException(nameof(logTarget));
            // The target may still receive one more batch before the worker drops it from the
            // list.
            _loggerIdToLogTargetMap.TryRemove(logTarget.LoggerId, out var _);
            _removeLogTargets.Enqueue(logTarget);
            _subscribersUpdated = true;
        }

        /// <summary>
        /// Returns null when no target has that id.
        /// </summary>
        public ILogTarget GetLogger(string id) {
            if (string.IsNullOrEmpty(id)) throw new ArgumentNullException(nameof(id));
            lock (_logTargetsLock) {
                _loggerIdToLogTargetMap.TryGetValue(id, out var target);
                return target;
            }
        }

        public void Dispose() {
            if (_disposed) return;
            _disposed = true;
            _enabled = false;
            // Waits for the worker to end its last pass, so targets are disposed below only once
            // it no longer uses them.
            if (_loggingServiceThread.IsAlive) _loggingServiceThread.Join();
            // Only targets still in the map are disposed; ones removed through Unsubscribe are not
            // disposed here.
            var loggers = _loggerIdToLogTargetMap.Values.ToList();
            foreach (var logger in loggers) {
                logger.Dispose();
            }

            lock (_logTargetsLock) {
                _logTargets.Clear();
                _loggerIdToLogTargetMap.Clear();
            }
        }

        public void Log(ILog log) {
            _Log(log);
        }

        public void Log(string message, LogFilter filter) {
            // The timestamp is taken at the call, not when the worker sends the entry.
            _Log(new LogEntry(DateTime.Now, message, filter));
        }

        public void Log(string message, LogFilter filter, Color color) {
            _Log(new LogEntry(DateTime.Now, message, filter, color));
        }

        public void Action<T>(T message) {
            _Log(new LogEntry(DateTime.Now, message.ToString(), LogFilter.Action));
        }

        public void Communication<T>(T message) {
            _Log(new LogEntry(DateTime.Now, message.ToString(), LogFilter.Communication));
        }

        public void Information<T>(T message) {
            _Log(new LogEntry(DateTime.Now, message.ToString(), LogFilter.Information));
        }

        public void System<T>(T message) {
            _Log(new LogEntry(DateTime.Now, message.ToString(), LogFilter.System));
        }

        public void Debug<T>(T message) {
            _Log(new LogEntry(DateTime.Now, message.ToString(), LogFilter.Debug));
        }

        public void Warning<T>(T message) {
            _Log(new LogEntry(DateTime.Now, message.ToString(), LogFilter.Warning));
        }

        public void Error<T>(T message) {
            _Log(new LogEntry(DateTime.Now, message.ToString(), LogFilter.Error));
        }

        public void Exception<T>(T exception) where T : System.Exception {
            _Log(new ExceptionLogEntry(DateTime.Now, exception));
        }

        public void Exception<T>(T exception, object context) where T : System.Exception {
            _Log(new ExceptionLogEntry(DateTime.Now, exception, context));
        }

        public void ClearLog() {
            if (!_enabled) return;
            if (SharedStates.CLOSING) return; //Have no interest in clear commands on the exit (as log targets may no longer function)
            // The worker clears the targets on its next pass. Stored history is kept, so a target
            // added later still receives it.
            _clear = true;
        }

        public void AddSeparator() {
            _Log(new SeparatorLogEntry(DateTime.Now));
        }

        private readonly string[] NEW_LINE_SPLIT_CHARS = { "\r\n", "\n" };

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void _Log(ILog log) {
            // Entries made while disabled are dropped, not buffered.
            if (!_enabled) return;

            _bufferedLogs.Enqueue(log);
        }

        /// <summary>
        /// Runs only on the worker. Adds are applied before removals, so a target subscribed and
        /// unsubscribed within one pass gets the history replay and then leaves the list.
        /// </summary>
        private void ProcessSubscribersUpdates() {
            if (!_addLogTargets.IsEmpty) {
                while (true) {
                    if (!_addLogTargets.TryDequeue(out var addTarget)) {
                        break;
                    }

                    _logTargets.Add(addTarget);
                    if (_keepLogs) {
                        FlushLogsToClient(addTarget);
                    }
                }
            }

            if (!_removeLogTargets.IsEmpty) {
                while (true) {
                    if (!_removeLogTargets.TryDequeue(out var removeTarget)) {
                        break;
                    }

                    _logTargets.Remove(removeTarget);
                }
            }

            HasSubscribers = _loggerIdToLogTargetMap.Count > 0;
        }

        private void Run() {
            // The loop ends only at Dispose. While Enabled is off, _Log drops new entries, and the
            // loop goes on, so entries are sent again once it is back on.
            _active = true;

            // Disposal is noticed once the current pass and sleep end, which bounds how long
            // Dispose waits in Join.
            while (!_disposed) {
                Process();
                Thread.Sleep(ProcessFrequencyInMs);
            }

            _active = false;
        }

        private void Process() {
            // The flag is cleared before the work, so a Subscribe made during this pass sets it
            // again and is handled on the next one.
            if (_subscribersUpdated) {
                _subscribersUpdated = false;
                ProcessSubscribersUpdates();
            }

            // A clear pass sends nothing; buffered entries wait for the following pass.
            if (_clear) { //Clear the loggers
                ClearLogTargets();
                _clear = false;
            }
            else {
                // With KeepLogs off, the history is dropped every pass, so later targets get only
                // what arrives after they join.
                if (!_keepLogs) {
                    _logStorage.Clear();
                }

                _logCount = _bufferedLogs.Count;

                if (_logCount == 0) return;

                // A single entry is sent as one ILog rather than as a one-item list.
                if (_logCount == 1) {
                    if (!_bufferedLogs.TryDequeue(out var log)) return;

                    if (_splitLogsOnNewLine) {
                        // Only "\n" triggers a split. "a\r\nb" yields "a" and "b", and "a\n"
                        // yields "a" and an empty entry, since empty parts are kept. Each part
                        // becomes a LogEntry made from the original entry and that part.
                        if (!log.Message.Contains("\n")) {
                            SendLogs(log);
                        }
                        else {
                            var logMessageParts = log.Message.Split(NEW_LINE_SPLIT_CHARS, StringSplitOptions.None);
                            var logs = logMessageParts.Select(part => new LogEntry(log, part)).ToList<ILog>();
                            SendLogs(logs);
                        }
                    }
                    else {
                        SendLogs(log);
                    }
                }
                else {
                    if (_splitLogsOnNewLine) {
                        var logsToSend = new List<ILog>(_logCount + 10); // add 10 extra capacity to try and avoid list expansion
                        // we dequeue
                        for (var i = 0; i < _logCount; i++) {
                            // Entries queued after _logCount was read stay in the buffer for the
                            // next pass.
                            if (!_bufferedLogs.TryDequeue(out var log)) continue;

                            if (!log.Message.Contains("\n")) {
                                logsToSend.Add(log);
                            }
                            else {
                                var logMessageParts = log.Message.Split(NEW_LINE_SPLIT_CHARS, StringSplitOptions.None);
                                logsToSend.AddRange(logMessageParts.Select(part => new LogEntry(log, part)));
                            }
                        }

                        SendLogs(logsToSend);
                    }
                    else {
                        var logsToSend = new List<ILog>(_logCount);
                        for (var i = 0; i < _logCount; i++) {
                            if (!_bufferedLogs.TryDequeue(out var log)) continue;
                            logsToSend.Add(log);
                        }

                        SendLogs(logsToSend);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void SendLogs(ILog log) {
            // Stored before forwarding, so the history holds what the targets received.
            if (_keepLogs) _logStorage.Add(log);
            foreach (var logTarget in _logTargets) {
                logTarget.Log(log);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void SendLogs(List<ILog> logs) {
            if (_keepLogs) _logStorage.AddRange(logs);
            foreach (var logTarget in _logTargets) {
                logTarget.Log(logs);
            }
        }

        /// <summary>
        /// Replays the history to one new target. Entries sent while splitting was on were stored
        /// already split, so splitting here only affects entries stored while it was off.
        /// </summary>
        private void FlushLogsToClient(ILogTarget logTarget) {
            var storedLogCount = _logStorage.Count;
            if (storedLogCount == 0) return;

            if (storedLogCount == 1) {
                var log = _logStorage[0];
                if (_splitLogsOnNewLine) {
                    if (!log.Message.Contains("\n")) {
                        logTarget.Log(log);
                    }
                    else {
                        var logMessageParts = log.Message.Split(NEW_LINE_SPLIT_CHARS, StringSplitOptions.None);
                        var logs = logMessageParts.Select(part => new LogEntry(log, part)).ToList<ILog>();
                        logTarget.Log(logs);
                    }
                }
                else {
                    logTarget.Log(log);
                }
            }
            else {
                if (_splitLogsOnNewLine) {
                    var logsToSend = new List<ILog>(storedLogCount + 10);
                    foreach (var log in _logStorage) {
                        if (!log.Message.Contains("\n")) {
                            logsToSend.Add(log);
                        }
                        else {
                            var logMessageParts = log.Message.Split(NEW_LINE_SPLIT_CHARS, StringSplitOptions.None);
                            logsToSend.AddRange(logMessageParts.Select(part => new LogEntry(log, part)));
                        }
                    }

                    logTarget.Log(logsToSend);
                }
                else {
                    // With splitting off, the history is replayed as the other targets received it.
                    var logsToSend = new List<ILog>(_logStorage);
                    // A copy is passed, so the target never holds the list the worker keeps adding
                    // to.
                    logTarget.Log(logsToSend);
                }
            }
        }

        /// <summary>
        /// An exception from one target ends the loop, so the targets after it are not cleared. The
        /// error is logged through this service and sent on a later pass.
        /// </summary>
        private void ClearLogTargets() {
            try {
                foreach (var logTarget in _logTargets) {
                    logTarget.ClearLog();
                }
            }
            catch (System.Exception ex) {
                Exception(ex, "ClearLog");
            }
        }
    }
}
