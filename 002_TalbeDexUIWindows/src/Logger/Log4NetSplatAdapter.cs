/*
 * Sends Splat's logging to one log4net logger. WrappingFullLogger wraps the inner Log4NetLogger,
 * which maps each Splat level to the log4net method of the same name. Any level other than the
 * four named ones falls to Fatal. The Level it reports is read from log4net's enabled flags on
 * every access, so it follows log4net's configuration as that changes.
 */
using log4net;
using Splat;
using System;

namespace TalbeDex.UI.Windows.Logger
{
    /// <summary>
    /// Splat logger that writes to a log4net logger. Its level is the lowest one log4net has
    /// enabled.
    /// </summary>
    public class Log4NetSplatAdapter : WrappingFullLogger
    {
        public Log4NetSplatAdapter(ILog log) : base(new Log4NetLogger(log))
        {
        }

        private class Log4NetLogger : Splat.ILogger
        {
            private readonly ILog _log;

            public Log4NetLogger(ILog log)
            {
                _log = log;
            }

            /// <summary>
            /// Checked from the most verbose level down. With log4net at WARN, IsDebugEnabled and
            /// IsInfoEnabled are false, so Warn comes back. With every level off, Fatal still comes
            /// back.
            /// </summary>
            public LogLevel Level
            {
                get
                {
                    if (_log.IsDebugEnabled) return LogLevel.Debug;
                    if (_log.IsInfoEnabled) return LogLevel.Info;
                    if (_log.IsWarnEnabled) return LogLevel.Warn;
                    if (_log.IsErrorEnabled) return LogLevel.Error;
                    return LogLevel.Fatal;
                }
            }

            /// <summary>
            /// A null exception lets every overload end in the one switch below.
            /// </summary>
            public void Write(string message, LogLevel logLevel)
            {
                Write(null, message, logLevel);
            }

            public void Write(Exception exception, string message, LogLevel logLevel)
            {
                switch (logLevel)
                {
                    case LogLevel.Debug:
                        _log.Debug(message, exception);
                        break;
                    case LogLevel.Info:
                        _log.Info(message, exception);
                        break;
                    case LogLevel.Warn:
                        _log.Warn(message, exception);
                        break;
                    case LogLevel.Error:
                        _log.Error(message, exception);
                        break;
                    default:
                        _log.Fatal(message, exception);
                        break;
                }
            }

            /// <summary>
            /// The type argument is dropped. Entries go to the log4net logger given to the adapter,
            /// whatever type Splat names.
            /// </summary>
            public void Write(string message, Type type, LogLevel logLevel)
            {
                Write(null, message, logLevel);
            }

            public void Write(Exception exception, string message, Type type, LogLevel logLevel)
            {
                Write(exception, message, logLevel);
            }
        }
    }
}
