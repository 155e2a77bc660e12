/*
 * A distinct IntegratorException type that callers can match separately; it adds no members and
 * passes message, status and the optional gateway message to the base constructors unchanged.
 */
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.Integrator.Vbi;

namespace TalbeDex.Integrator.Exceptions
{
    public class IntegratorPrintException : IntegratorException
    {
        public IntegratorPrintException(string message, OperationStatusEnum status) : base(message, status)
        {
        }

        public IntegratorPrintException(string message, OperationStatusEnum status, string gatewayMessage) : base(message, status, gatewayMessage)
        {
        }
    }
}
