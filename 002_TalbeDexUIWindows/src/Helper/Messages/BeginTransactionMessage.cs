using TalbeDex.UI.Windows.Data;

namespace TalbeDex.UI.Windows.Helper.Messages
{
    /// <summary>
    /// Sent when a card transaction starts on the terminal; an EndTransactionMessage must follow.
    /// </summary>
    public class BeginTransactionMessage
    {
        public TransactionDataDTO TransactionData { get; set; }
    }
}
