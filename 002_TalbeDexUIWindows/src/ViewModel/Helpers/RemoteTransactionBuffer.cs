/*
 * Keeps remote transaction requests in the RemoteTransactions property, keyed by MessageId, and
 * announces each newly added one over the default Messenger.
 */
using System.Reflection;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Helper;
using log4net;
using GalaSoft.MvvmLight.Messaging;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Helper.Messages;

namespace TalbeDex.UI.Windows.ViewModel.Helpers
{
    public class RemoteTransactionBuffer : IRemoteTransactionBuffer
    {
        private readonly IPropertiesHelper _propertiesHelper;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public RemoteTransactionBuffer(IPropertiesHelper propertiesHelper)
        {
            _propertiesHelper = propertiesHelper;
        }

        /// <summary>
        /// A new MessageId is appended, written back and announced once with
        /// NewRemoteTransactionMessage; a known one is updated in place with no message, so saves
        /// that only change Attempts or NextAttemptAt never announce it again.
        /// </summary>
        public void SaveOrUpdate(RemoteTransactionDataDTO transaction)
        {
            var transactions = _propertiesHelper.RemoteTransactions;
            var transactionDTO = transactions.Find(t => t.MessageId == transaction.MessageId);
            if (transactionDTO == null)
            {
                log.InfoFormat("Adicionando buffer para a transacao remota: {0}",transaction.MessageId);
                transactions.Add(transaction);
                _propertiesHelper.RemoteTransactions = transactions;
                Messenger.Default.Send(new NewRemoteTransactionMessage(){TransactionData = transaction});
                return;
            }

            // The stored entry keeps its place in the list and takes each listed field from the
            // incoming data; any field not copied here keeps its stored value.
            transactionDTO.Message = transaction.Message;
            transactionDTO.MessageId = transaction.MessageId;
            transactionDTO.TerminalId = transaction.TerminalId;
            transactionDTO.TransactionId = transaction.TransactionId;
            transactionDTO.SenderEmail = transaction.SenderEmail;
            transactionDTO.SenderTerminalId = transaction.SenderTerminalId;
            transactionDTO.Attempts = transaction.Attempts;
            transactionDTO.NextAttemptAt = transaction.NextAttemptAt;
            
            _propertiesHelper.RemoteTransactions = transactions;
        }

        /// <summary>
        /// An unknown message id changes nothing and skips the write-back.
        /// </summary>
        public void Delete(string messageId)
        {
            var transactions = _propertiesHelper.RemoteTransactions;

            var transactionDTO = transactions.Find(t => t.MessageId == messageId);
            if (transactionDTO != null)
            {
                log.Info("Deletando buffer da transacao remota: " + transactionDTO.MessageId);
                transactions.Remove(transactionDTO);
                _propertiesHelper.RemoteTransactions = transactions;
            }
        }

        /// <summary>
        /// Returns whatever list the property yields, with no filtering or copying here.
        /// </summary>
        public System.Collections.Generic.List<RemoteTransactionDataDTO> GetList()
        {
            return _propertiesHelper.RemoteTransactions;
        }
    }
}
