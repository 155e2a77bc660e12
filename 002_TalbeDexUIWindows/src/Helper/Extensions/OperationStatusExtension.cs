using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Helper.Enums;

namespace TalbeDex.UI.Windows.Helper.Extensions
{
    public static class OperationStatusExtension
    {
        /// <summary>
        /// The transaction status an integrator outcome is closed with. The values are those of
        /// TransactionBufferStatus, so the result can be cast to it. An abort is ABORTED_BY_MERCHANT
        /// when abortedByMerchant is set, otherwise ABORTED.
        /// </summary>
        public static TransactionStatusEnum ToTransactionStatus(this OperationStatusEnum status, bool abortedByMerchant)
        {
            switch (status)
            {
                case OperationStatusEnum.Success:
                    return TransactionStatusEnum.APPROVED;
                case OperationStatusEnum.Incomplete:
                    return TransactionStatusEnum.PENDING_APPROVAL;
                case OperationStatusEnum.Aborted:
                    return abortedByMerchant ? TransactionStatusEnum.ABORTED_BY_MERCHANT : TransactionStatusEnum.ABORTED;
                default:
                    return TransactionStatusEnum.DISAPPROVED;
            }
        }
    }
}
