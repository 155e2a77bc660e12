using System;

namespace TalbeDex.UI.Windows.Exceptions
{
    /// <summary>
    /// A failure the user may retry. The message is a MessagesEnum key, translated where it is
    /// shown.
    /// </summary>
    public class RetryException : Exception
    {
        public RetryException(string message) : base(message)
        {
        }
    }
}
