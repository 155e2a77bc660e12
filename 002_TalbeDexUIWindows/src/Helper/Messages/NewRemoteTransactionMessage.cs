using TalbeDex.UI.Windows.Data;

namespace TalbeDex.UI.Windows.Helper.Messages
{
    /// <summary>
    /// Sent when a remote transaction not seen before has been stored in the buffer.
    /// </summary>
    public class NewRemoteTransactionMessage
    {
        public RemoteTransactionDataDTO TransactionData { get; set; }
    }
}
