using System;

namespace TalbeDex.UI.Windows.Exceptions
{
    /// <summary>
    /// Passes the unhandled exceptions of an application domain on to UnhandledExceptionHandler.
    /// </summary>
    public class ExceptionManager : IExceptionManager
    {
        public event UnhandledExceptionEventHandler UnhandledExceptionHandler;

        public ExceptionManager(AppDomain domain)
        {
            domain.UnhandledException += OnUnhandledException;
        }

        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            UnhandledExceptionHandler?.Invoke(sender, e);
        }
    }
}
