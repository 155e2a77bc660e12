/*
 * Plain record of a remote transaction message: transaction, terminal and sender ids, sender
 * email, message text and id, an attempt count and an optional next-attempt time.
 */
using System;

namespace TalbeDex.UI.Windows.Data
{
    public class RemoteTransactionDataDTO
    {
        public string TransactionId { get; set; }

        public string TerminalId { get; set; }

        public string SenderTerminalId { get; set; }

        public string SenderEmail { get; set; }

        public string Message { get; set; }

        public string MessageId { get; set; }

        public int Attempts { get; set; }

        public DateTime? NextAttemptAt { get; set; }
    }
}
