/*
 * Keeps a local snapshot of a transaction's outcome. Update with a TransactionResult copies the
 * gateway fields and the status, and turns the numeric card network and acquirer into enum names.
 * Update with a TransactionDataDTO adds the client name and the transaction number. The stored
 * names later reach CloseTransactionDTO unchanged.
 */
using System;
using TalbeDex.Integrator.Core.Data;
using TalbeDex.UI.Windows.Helper.Enums;

namespace TalbeDex.UI.Windows.Data
{
    public class TransactionBufferDataDTO
    {
        public TransactionBufferStatus Status { get; set; }
        public string AuthorizationNumber { get; set; }
        public string Nsu { get; set; }
        public string ClientName { get; set; }
        public string CardBin { get; set; }
        public string ClientVoucher { get; set; }
        public string MerchantVoucher { get; set; }
        public string TransactionMethod { get; set; }
        public DateTime Date { get; set; }
        public string TransactionNumber { get; set; }
        /// <summary>
        /// Neither Update method sets ReturnMessage.
        /// </summary>
        public string ReturnMessage { get; set; }
        public string FlowAcquirer { get; set; }
        public string FlowPaymentBrand { get; set; }

        public void Update(TransactionResult transactionResult, TransactionBufferStatus status)
        {
            AuthorizationNumber = transactionResult.AuthorizationNumber;
            Nsu = transactionResult.DocNumber;
            CardBin = transactionResult.CardBIN;
            ClientVoucher = transactionResult.ReceiptCustomer;
            MerchantVoucher = transactionResult.ReceiptMerchant;
            TransactionMethod = transactionResult.TransactionMethod;
            Date = transactionResult.Date;
            // A later call to the TransactionDataDTO overload replaces this reference number with
            // the transaction's own number.
            TransactionNumber = transactionResult.ReferenceNumber;
            Status = status;
            if (Enum.IsDefined(typeof(PaymentBrandEnum), transactionResult.CardNetwork))
            {
                FlowPaymentBrand = ((PaymentBrandEnum)transactionResult.CardNetwork).ToString();
            }
            // An undefined number, such as 10 for AcquirerJavaEnum, leaves the previous name in
            // place.
            if (Enum.IsDefined(typeof(AcquirerJavaEnum), transactionResult.Acquirer))
            {
                FlowAcquirer = ((AcquirerJavaEnum)transactionResult.Acquirer).ToString();
            }
        }

        public void Update(TransactionDataDTO transaction)
        {
            ClientName = transaction.ClientName;
            TransactionNumber = transaction.TransactionNumber;
        }
    }
}
