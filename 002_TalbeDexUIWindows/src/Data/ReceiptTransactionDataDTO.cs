/*
 * Carries the transaction number, NSU and both receipt copies used to pre-approve, cancel or
 * update receipts. It is filled from a buffered snapshot or from a live TransactionResult.
 */
using TalbeDex.Integrator.Core.Data;
using System.Text.RegularExpressions;

namespace TalbeDex.UI.Windows.Data
{
    public class ReceiptTransactionDataDTO
    {
        public string TransactionNumber { get; set; }
        public string NsuCancel { get; set; }
        public string ViaCliente { get; set; }
        public string ViaMerchant { get; set; }
        public string LastFourCardDigits { get; set; }

        /// <summary>
        /// This overload leaves LastFourCardDigits untouched, so the field keeps any earlier value
        /// or stays null.
        /// </summary>
        public void Update(TransactionBufferDataDTO transaction)
        {
            TransactionNumber = transaction.TransactionNumber;
            NsuCancel = transaction.Nsu;
            ViaCliente = transaction.ClientVoucher;
            ViaMerchant = transaction.MerchantVoucher;
        }

        public void Update(TransactionResult transaction)
        {
            TransactionNumber = transaction.ReferenceNumber;
            NsuCancel = transaction.DocNumber;
            ViaCliente = transaction.ReceiptCustomer;
            ViaMerchant = transaction.ReceiptMerchant;
            // Without a merchant receipt the digits are left as they were, while a receipt with no
            // match sets them to an empty string.
            if(transaction.ReceiptMerchant != null)
            {
                // Group 1 is the four digits after a run of '*' or after a '-'.
                LastFourCardDigits = Regex.Match(transaction.ReceiptMerchant, @"\d*(?:\*+|\-)(\d{4})").Groups[1].Value.Trim();
            }
        }
    }
}
