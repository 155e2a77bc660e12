using System;
using TalbeDex.UI.Windows.Helper.Enums;

namespace TalbeDex.UI.Windows.Helper.Extensions
{
    public static class ExceptionExtension
    {
        /// <summary>
        /// True for the server being unreachable: HttpHelper turns a timeout or a failed connection
        /// into an exception whose message is EvCashCommunicationProblem. Errors the server answered
        /// with are not communication errors.
        /// </summary>
        public static bool IsComunicationError(this Exception ex)
        {
            return ex != null && MessagesEnum.EvCashCommunicationProblem.ToString().Equals(ex.Message);
        }
    }
}
