/*
 * Data needed to show or print a sale's receipt. It holds the customer and merchant receipt texts,
 * the acquirer, Nsu and authorization codes, and card details such as the last four digits, BIN
 * and cardholder name. It also holds the merchant name and address, amount, payment type and flags
 * such as DidUsePassword. It has properties only and no logic, so any formatting happens wherever
 * it is filled or read.
 */
using TalbeDex.UI.Windows.Helper.Enums;
using System;
using System.Collections.Generic;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public class ReceiptMOD
    {
        public string ReceiptCustomer { get; set; }

        public string ReceiptMerchant { get; set; }

        public AcquirerJavaEnum Acquirer { get; set; }

        public string Nsu { get; set; }

        /// <summary>
        /// The transaction moment is a DateTime, while CancelData is kept as text, so the two need
        /// different formatting.
        /// </summary>
        public DateTime Data { get; set; }

        public string CancelData { get; set; }

        public string VespagueCode { get; set; }

        public string Document { get; set; }

        public string MerchantNumber { get; set; }

        public string CutLine { get; set; }

        public decimal Value { get; set; }

        public string TransactionType { get; set; }

        public string Pv { get; set; }

        public string Last4Digits { get; set; }

        public string Compr { get; set; }

        public string AuthorizationCode { get; set; }

        public string ArqC { get; set; }

        public List<string> CieloCode { get; set; }

        public string Onl { get; set; }

        public string Onl2 { get; set; }

        public string Bin { get; set; }

        public string NameFromCard { get; set; }

        public string ClientName { get; set; }

        public string MerchantName { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string NsuRede { get; set; }

        public ReceiptTransactionPaymentEnum TransactionPayment { get; set; }

        public int Parcela { get; set; }

        public bool Brp { get; set; }

        public bool DidUsePassword { get; set; }

        public string TransactionMethod { get; set; }

        public string TransactionNumber { get; set; }
    }
}
