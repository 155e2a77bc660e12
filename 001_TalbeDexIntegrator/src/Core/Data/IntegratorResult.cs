/*
 * Carries the outcome of a financial operation: a status, the translated and raw gateway messages,
 * and the transaction. Results are assembled through the nested Builder, whose add methods each
 * set one field and return the builder for chaining; build then copies the fields into a new
 * IntegratorResult. addRetorno maps a numeric return code in one of three ways: a code defined in
 * ReturnCodeEnum takes its status and message from its ResultAttribute, any other positive code
 * becomes a denial, and zero or a negative code becomes an unexpected error.
 */
using TalbeDex.Integrator.Core.Attributes;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.Integrator.Core.Helper;
using TalbeDex.Integrator.DalsaTra;
using System;

namespace TalbeDex.Integrator.Core.Data
{
    /// <summary>
    /// Class responsible for returning the results produced after executing a financial operation. 
    /// </summary>
    public class IntegratorResult : IntegratorResponse
    {
        /// <summary>
        /// Fields start at their defaults: the status enum's zero value and null for the strings
        /// and the transaction. So build works even if some add methods were never called, and a
        /// later call overwrites an earlier one.
        /// </summary>
        public class Builder
        {
            private OperationStatusEnum Status;
            private string Message;
            private string GatewayMessage;
            private TransactionResult Transaction;

            public Builder addMessage(string message)
            {
                Message = message;
                return this;
            }

            public Builder addGatewayMessage(string gatewayMessage)
            {
                GatewayMessage = gatewayMessage;
                return this;
            }

            public Builder addStatus(OperationStatusEnum status)
            {
                Status = status;
                return this;
            }

            public Builder addSuccess()
            {
                Status = OperationStatusEnum.Success;
                return this;
            }

            public Builder addTransaction(TransactionResult transaction)
            {
                Transaction = transaction;
                return this;
            }

            public Builder addError()
            {
                Status = OperationStatusEnum.Error;
                return this;
            }

            public Builder addFailed()
            {
                Status = OperationStatusEnum.Failed;
                return this;
            }

            /// <summary>
            /// A non-empty bufferHint is appended only in the defined-code branch; the other two
            /// branches ignore it.
            /// </summary>
            public Builder addRetorno(int retorno, string bufferHint = "")
            {
                if (Enum.IsDefined(typeof(ReturnCodeEnum), retorno))
                {
                    var code = (ReturnCodeEnum)retorno;
                    // Each defined code needs a ResultAttribute, because GetAttribute yields null
                    // when none is present and attribute.Status would then throw.
                    var attribute = code.GetAttribute<ResultAttribute>();
                    // Only codes whose attribute status is Error are logged at error level; all
                    // others, including Failed, go to info.
                    if (OperationStatusEnum.Error.Equals(attribute.Status))
                    {
                        log.Error(retorno.ToString() + ": " + code.GetDescription());
                    }
                    else
                        log.Info(retorno.ToString() + ": " + code.GetDescription());
                    Status = attribute.Status;
                    Message = attribute.Result.ToString();
                    // For a code n with description D and hint H, GatewayMessage becomes "n: D
                    // (H)"; without a hint it is just "n: D".
                    GatewayMessage = retorno.ToString() + ": " + code.GetDescription();
                    if (!String.IsNullOrEmpty(bufferHint))
                    {
                        GatewayMessage = string.Format("{0} ({1})", GatewayMessage, bufferHint);
                    }
                }
                else if (retorno > 0)
                {
                    // An undefined positive code is a denial with Failed status, and
                    // GatewayMessage holds only the number, so 1234 gives "1234".
                    log.Info(IntegratorResultEnum.ResultDenied.ToString() + "\nCódigo de retorno SITEF: " + retorno);
                    Status = OperationStatusEnum.Failed;
                    Message = IntegratorResultEnum.ResultDenied.ToString();
                    GatewayMessage = retorno.ToString();
                }
                else
                {
                    // Zero and negative codes that are not in ReturnCodeEnum end up here as an
                    // unexpected error with Error status.
                    log.Error(IntegratorResultEnum.ResultUnexpectedError.ToString() + "\nCódigo de retorno SITEF: " + retorno);
                    Status = OperationStatusEnum.Error;
                    Message = IntegratorResultEnum.ResultUnexpectedError.ToString();
                    GatewayMessage = retorno.ToString();
                }
                return this;
            }

            /// <summary>
            /// Builds a new result from the current fields without clearing them, so a reused
            /// builder keeps earlier values.
            /// </summary>
            public IntegratorResult build()
            {
                return new IntegratorResult(Status, Message, GatewayMessage, Transaction);
            }

            private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        }

        /// <summary>
        /// Status is declared here and not in IntegratorResponse, so an IntegratorState carries no
        /// operation status.
        /// </summary>
        public OperationStatusEnum Status { get; set; }

        public IntegratorResult(OperationStatusEnum status, string message, string gatewayMessage, TransactionResult transaction)
        {
            Status = status;
            Message = message;
            GatewayMessage = gatewayMessage;
            Transaction = transaction;
        }
    }
}
