/*
 * Keeps a list of transactions whose end was not confirmed in the PendingTransactions property,
 * and settles them later. SaveOrUpdate and Delete read that list, change it by transaction number
 * and assign it back. ResolvePendencies asks the server about each entry, runs the integrator step
 * for Print entries, then cancels or closes on the server and drops what it settled. Message turns
 * a buffer status into user text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using TalbeDex.Integrator;
using TalbeDex.Integrator.Core.Data;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Extensions;

namespace TalbeDex.UI.Windows.ViewModel.Helpers
{
    public class OffLineBuffer : IOfflineBuffer
    {
        private IIntegrator _integrator;
        private readonly ITransactionREP _transactionREP;
        private readonly IPropertiesHelper _propertiesHelper;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public OffLineBuffer(ITransactionREP transactionREP, IPropertiesHelper propertiesHelper)
        {
            _transactionREP = transactionREP;
            _propertiesHelper = propertiesHelper;
        }

        /// <summary>
        /// Upserts by TransactionNumber: an existing entry gets the new buffer type and
        /// transaction, otherwise a new entry is appended; the list is assigned back at the end so
        /// the property's setter receives the change.
        /// </summary>
        public void SaveOrUpdate(TransactionBufferDataDTO transaction, BufferType bufferType)
        {
            var transactions = _propertiesHelper.PendingTransactions;
            var transactionDTO = transactions.Find(t => t.Transaction.TransactionNumber == transaction.TransactionNumber);
            if (transactionDTO == null)
            {
                // The new entry is appended with a null Transaction and filled just below; later
                // Find calls read t.Transaction, so both assignments must stay together.
                transactionDTO = new BufferDataDTO();
                transactions.Add(transactionDTO);
            }

            transactionDTO.BufferType = bufferType;
            transactionDTO.Transaction = transaction;

            log.Info("Adicionando buffer do tipo " + bufferType + " para a transacao " + transaction.TransactionNumber);

            _propertiesHelper.PendingTransactions = transactions;
        }

        public void Delete(string transactionNumber)
        {
            var transactions = _propertiesHelper.PendingTransactions;

            if (!transactions.Any()) return;

            var transactionDTO = transactions.Find(t => t.Transaction.TransactionNumber == transactionNumber);
            if (transactionDTO != null)
            {
                log.Info("Deletando buffer da transacao " + transactionDTO.Transaction.TransactionNumber);
                transactions.Remove(transactionDTO);
            }

            _propertiesHelper.PendingTransactions = transactions;
        }

        /// <summary>
        /// Returns only transactions that went through the integrator step, each with ReturnMessage
        /// set, even when their server step then failed and the entry was kept. Entries added to
        /// resolved are removed at the end; the rest wait for the next call.
        /// </summary>
        public async Task<List<TransactionBufferDataDTO>> ResolvePendencies()
        {
            var transactions = _propertiesHelper.PendingTransactions;
            if (!transactions.Any()) return new List<TransactionBufferDataDTO>();

            var resolved = new List<BufferDataDTO>();
            var result = new List<TransactionBufferDataDTO>();

            foreach (var t in transactions)
            {
                var transaction = t.Transaction;
                var checkTransaction = await _transactionREP.GetTransactionDetails(transaction.TransactionNumber);

                // When the server details can't be read nothing is known, so the entry is left
                // untouched for a later run.
                if (checkTransaction.Error != null) continue;
                // An entry whose server status no longer matches the pending step counts as
                // settled and is dropped with no further call: a buffered APROVADA whose server
                // status is anything but PRE_APPROVED, or a buffered CANCELADA whose server status
                // is anything but APPROVED.
                if ((TransactionBufferStatus.APROVADA == transaction.Status && !checkTransaction.Response.Status.Equals(TransactionStatusEnum.PRE_APPROVED.ToString())) ||
                    (TransactionBufferStatus.CANCELADA == transaction.Status && !checkTransaction.Response.Status.Equals(TransactionStatusEnum.APPROVED.ToString())))
                {
                    resolved.Add(t);
                    continue;
                }

                if (t.BufferType == BufferType.Print)
                {
                    log.Info("Resolvendo pendencia no integrador para transacao " + transaction.TransactionNumber);

                    _integrator = IntegratorManager.Instance.GetIntegrator(_propertiesHelper.Integrator);

                    // The integrator resolves the operation by NSU, date and transaction number;
                    // on failure the buffered status becomes PENDENTE, which sends the entry to
                    // the close branch below rather than the cancel branch.
                    var integratorResult = _integrator.ResolvePendency(new TransactionData
                    {
                        DocNumber = transaction.Nsu,
                        Date = transaction.Date,
                        ReferenceNumber = transaction.TransactionNumber
                    });
                    if (integratorResult.Status != OperationStatusEnum.Success)
                    {
                        log.Error("Transacao pendente no integrador " + transaction.TransactionNumber);
                        transaction.Status = TransactionBufferStatus.PENDENTE;
                    }

                    // The gateway's own text wins when present, with special characters removed;
                    // otherwise the integrator's message key is translated.
                    transaction.ReturnMessage = string.IsNullOrEmpty(integratorResult.GatewayMessage)
                        ? TranslationHelper.GetUIString(integratorResult.Message)
                        : integratorResult.GatewayMessage.RemoveSpecialChars();
                    result.Add(transaction);
                    
                    // Re-recording the entry as Close means that if the server step below fails
                    // and the entry is kept, a later run skips the integrator step for it.
                    SaveOrUpdate(transaction, BufferType.Close);
                }

                log.Info("Resolvendo pendencia no servidor para transacao " + transaction.TransactionNumber);

                if (TransactionBufferStatus.CANCELADA == transaction.Status)
                {
                    var cancelationData = new ReceiptTransactionDataDTO();
                    cancelationData.Update(t.Transaction);
                    var cancelResult = await _transactionREP.CancelTransactionAsync(cancelationData);
                    // An error the server answered with is only logged and the entry is removed
                    // below; without an answer nothing was settled, so the entry is kept for a
                    // later run.
                    if (cancelResult.Error != null)
                    {
                        log.Error("Erro ao fechar pendencia no servidor. Transacao " + transaction.TransactionNumber +
                            " pode estar inconsistente");
                        if ((cancelResult.Error.GetBaseException() as WebException)?.Response == null) continue;
                    }
                }
                else
                {
                    var closeData = new CloseTransactionDTO();
                    closeData.Update(t.Transaction);
                    // CloseTransactionAsync throws its error, so the fault of the task is read.
                    var closeError = await _transactionREP.CloseTransactionAsync(closeData).ContinueWith(task => task.Exception);
                    if (closeError != null)
                    {
                        // As for the cancel, only a close the server never answered keeps the entry.
                        log.Error("Erro ao fechar pendencia no servidor. Transacao " + transaction.TransactionNumber +
                            " pode estar inconsistente");
                        // The task's fault is an AggregateException, so its inner exception is
                        // unwrapped before looking for a WebException with a response.
                        if ((closeError.InnerException.GetBaseException() as WebException)?.Response == null) continue;
                    }
                }

                resolved.Add(t);
            }

            // Removal waits until after the loop so the list isn't changed while it is iterated;
            // the list is then assigned back to the property.
            transactions.RemoveAll(t => resolved.Contains(t));
            _propertiesHelper.PendingTransactions = transactions;

            return result;
        }

        /// <summary>
        /// Formats the translated text with the transaction number for APROVADA, CANCELADA and
        /// PENDENTE; any other status returns the generic error text unformatted.
        /// </summary>
        public string Message(TransactionBufferDataDTO transaction)
        {
            var message = string.Empty;
            switch (transaction.Status)
            {
                case TransactionBufferStatus.APROVADA:
                    message = TranslationHelper.GetUIString(MessagesEnum.TransactionConfirmedReprintReceipt);
                    break;
                case TransactionBufferStatus.CANCELADA:
                    message = TranslationHelper.GetUIString(MessagesEnum.TransactionCanceledReprintReceipt);
                    break;
                case TransactionBufferStatus.PENDENTE:
                    message = TranslationHelper.GetUIString(MessagesEnum.OperationMayHaveBeenFinished);
                    break;
                default:
                    return TranslationHelper.GetUIString(MessagesEnum.PendingTransactionError);
            }

            return string.Format(message, transaction.TransactionNumber);
        }
    }
}
