using System;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    /// <summary>
    /// The merchant status a detailed transaction status is shown and filtered as.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TransactionMapAttribute : Attribute
    {
        public TransactionStatusMerchantEnum Status { get; private set; }

        public TransactionMapAttribute(TransactionStatusMerchantEnum status)
        {
            Status = status;
        }
    }
}
