/*
 * Exposes one event of the standard UnhandledExceptionEventHandler type for subscribers.
 */
using System;

namespace TalbeDex.UI.Windows.Exceptions
{
    public interface IExceptionManager
    {
        event UnhandledExceptionEventHandler UnhandledExceptionHandler;
    }
}
