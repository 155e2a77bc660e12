using TalbeDex.UI.Windows.Data;

namespace TalbeDex.UI.Windows.Helper.Messages
{
    /// <summary>
    /// Sent when the card transaction begun with BeginTransactionMessage has ended.
    /// </summary>
    public class EndTransactionMessage
    {
        public TransactionDataDTO TransactionData { get; set; }
    }
}
