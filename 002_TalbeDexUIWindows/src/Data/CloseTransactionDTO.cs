/*
 * Builds the payload for closing a transaction. It is filled from either a live TransactionResult
 * or a buffered TransactionBufferDataDTO, and UpdateClientData adds client contact data
 * separately. Both Update overloads take the client name and last four card digits from the
 * merchant receipt text, format the date the same way and store the status as its integer in text,
 * so either source gives the same field shapes. Call UpdateClientData after Update when both
 * apply, because both write ClientName.
 */
using TalbeDex.Integrator.Core.Data;
using TalbeDex.UI.Windows.Helper.Enums;
using System.Text.RegularExpressions;

namespace TalbeDex.UI.Windows.Data
{
    public class CloseTransactionDTO
    {
        public string Nsu { get; set; }
        public string Date { get; set; }
        public string AuthorizationNumber { get; set; }
        public string ClientNameFromReceipt { get; set; }
        public string ReturnMessage { get; set; }
        public string ChipCard { get; set; }
        public string ClientName { get; set; }
        public string StoreNumber { get; set; }
        public string LastFourCardDigits { get; set; }
        public string CardBin { get; set; }
        public string PaymentBrand { get; set; }
        public string TransactionStatusId { get; set; }
        public string ComprovanteEstab { get; set; }
        public string ComprovanteCliente { get; set; }
        public string TransactionMethod { get; set; }
        public string TransactionNumber { get; set; }
        public string Port { get; set; }
        public string ClientPhone { get; set; }
        public string ClientCPF { get; set; }
        public string FlowAcquirer { get; set; }
        public string FlowPaymentBrand { get; set; }

        public void Update(TransactionResult transactionResult, TransactionStatusEnum status)
        {
            AuthorizationNumber = transactionResult.AuthorizationNumber;
            Nsu = transactionResult.DocNumber;

            if(transactionResult.ReceiptMerchant != null)
            {
                // Lazily captures the text after the literal phrase up to the first run of two or
                // more whitespace characters, then trims it. With no match Groups[1].Value is an
                // empty string, so the field becomes empty rather than null.
                ClientNameFromReceipt = Regex.Match(transactionResult.ReceiptMerchant, @"TRANSACAO AUTORIZADA COM SENHA\s*(.*?)\s{2,}").Groups[1].Value.Trim();
                // Group 1 is the four digits after a run of '*' or after a '-'.
                LastFourCardDigits = Regex.Match(transactionResult.ReceiptMerchant, @"\d*(?:\*+|\-)(\d{4})").Groups[1].Value.Trim();
            }

            TransactionStatusId = ((int)status).ToString();
            TransactionMethod = transactionResult.TransactionMethod;
            // Quoting the slashes keeps them literal, so the separator stays '/' whatever the
            // current culture's date separator is.
            Date = transactionResult.Date.ToString("dd'/'MM'/'yyyy HH:mm:ss.fff");
            TransactionNumber = transactionResult.ReferenceNumber;
            CardBin = transactionResult.CardBIN;
            ComprovanteEstab = transactionResult.ReceiptMerchant;
            ComprovanteCliente = transactionResult.ReceiptCustomer;
            // Only a number that is a defined member gets its name. Otherwise FlowPaymentBrand
            // keeps whatever value it had before; it is not cleared.
            if (System.Enum.IsDefined(typeof(PaymentBrandEnum), transactionResult.CardNetwork))
            {
                FlowPaymentBrand = ((PaymentBrandEnum)transactionResult.CardNetwork).ToString();
            }
            if (System.Enum.IsDefined(typeof(AcquirerJavaEnum), transactionResult.Acquirer))
            {
                FlowAcquirer = ((AcquirerJavaEnum)transactionResult.Acquirer).ToString();
            }
        }
        public void Update(TransactionBufferDataDTO transaction)
        {
            AuthorizationNumber = transaction.AuthorizationNumber;
            Nsu = transaction.Nsu;
            ClientName = transaction.ClientName;
            CardBin = transaction.CardBin;
            // Stored as the enum's integer in text, matching the other overload.
            TransactionStatusId = ((int)transaction.Status).ToString();
            TransactionMethod = transaction.TransactionMethod;
            Date = transaction.Date.ToString("dd'/'MM'/'yyyy HH:mm:ss.fff");
            TransactionNumber = transaction.TransactionNumber;
            if (transaction.MerchantVoucher != null)
            {
                ClientNameFromReceipt = Regex.Match(transaction.MerchantVoucher, @"TRANSACAO AUTORIZADA COM SENHA\s*(.*?)\s{2,}").Groups[1].Value.Trim();
                // For example, in 541234******5678 the leading digits are taken by the \d* part
                // and the stars by the star run, so group 1 is 5678.
                LastFourCardDigits = Regex.Match(transaction.MerchantVoucher, @"\d*(?:\*+|\-)(\d{4})").Groups[1].Value.Trim();
            }
            ComprovanteCliente = transaction.ClientVoucher;
            ComprovanteEstab = transaction.MerchantVoucher;
            // Takes the already named strings stored in the buffer, so no enum lookup is needed
            // here.
            FlowAcquirer = transaction.FlowAcquirer;
            FlowPaymentBrand = transaction.FlowPaymentBrand;
        }

        /// <summary>
        /// Overwrites the ClientName set by the buffer overload, so the later call decides which
        /// name is sent.
        /// </summary>
        public void UpdateClientData(TransactionDataDTO transaction)
        {
            ClientName = transaction.ClientName;
            ClientPhone = transaction.ClientPhone;
            ClientCPF = transaction.ClientDocument;
        }
    }
}
