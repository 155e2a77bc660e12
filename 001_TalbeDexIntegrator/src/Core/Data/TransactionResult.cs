/*
 * Builds the public result of a card transaction from a response object and the request that
 * started it. The internal two-argument constructor copies most response fields across and parses
 * the amount text into a decimal. It picks the document number according to the acquirer, works
 * out the card network from the institution name when the response has none, and reduces the
 * payment method to a credit or debit card type. The request supplies only the reference number
 * and installment count.
 */
using System;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.Integrator.DalsaTra;
using log4net;
using System.Reflection;

namespace TalbeDex.Integrator.Core.Data
{
    public class TransactionResult 
    {
        /// <summary>
        /// One logger shared by all instances; it records the card network before and after it is
        /// worked out.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public string ReferenceNumber { get; set; }
        public decimal TransactionValue { get; set; }
        public string DocNumber { get; set; }
        public string VespagueCode { get; set; }
        public string AuthorizationNumber { get; set; }
        public int Acquirer { get; set; }
        public int CardNetwork { get; set; }
        public string ReceiptMerchant { get; set; }
        public string ReceiptCustomer { get; set; }
        public int CardType { get; set; }
        public DateTime Date { get; set; }
        public string MerchantCode { get; set; }
        public string TerminalNumber { get; set; }
        public string StoreNumber { get; set; }
        public string CardBIN { get; set; }
        public int InstallmentNumber { get; set; }
        public string TransactionMethod { get; set; }

        /// <summary>
        /// Leaves every property at its default: null strings, zero numbers and DateTime.MinValue
        /// for Date.
        /// </summary>
        internal TransactionResult() { }

        internal TransactionResult(TransactionOutDTO response, TransactionData transaction)
        {
            // Taken from the request, not the response, so the caller's own reference is echoed
            // back.
            ReferenceNumber = transaction.ReferenceNumber;

            // When the response carries no amount, TransactionValue stays 0.
            if (response.Ammount != null)
            {
                // Current culture, the one the amount was written in ("12,50" under pt-BR); a
                // non-numeric string throws FormatException.
                TransactionValue = decimal.Parse(response.Ammount, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture);
            }

            AuthorizationNumber = response.AuthorizationNumber;
            DocNumber = response.NsuSitef;
            // The cast keeps the numeric value even when it has no named AcquirerEnum member.
            Acquirer = (int)response.Acquirer;

            // For the Rede and Banrisul acquirers the document number comes from DocNumber
            // instead of NsuSitef.
            if (Acquirer.Equals((int)AcquirerEnum.Rede) || Acquirer.Equals((int)AcquirerEnum.Banrisul))
            {
                DocNumber = response.DocNumber;
            }

            log.Info("response.CardNetwork=" + response.CardNetwork);
             
             // None is the enum's zero member, so a response whose network was never filled in
             // lands here.
             if ((CardNetworkEnum.None).Equals(response.CardNetwork))
            { 
                // Enum.GetName gives the acquirer's member name, for example 2 gives "Rede" and 11
                // gives "Stone"; a number with no member gives null. The converter gets that name
                // along with the institution name and payment method.
                CardNetwork = (int)SitefConverters.InstitutionNameConverter(response.InstitutionName, Enum.GetName(typeof(AcquirerEnum), Acquirer), response.CardType);
            }
            else {
                CardNetwork = (int)response.CardNetwork;
            }
            log.Info("CardNetwork=" + CardNetwork);
            // Only Debit maps to Debit; any other PaymentMethodEnum value is stored as Credit.
            CardType = response.CardType.Equals(PaymentMethodEnum.Debit) ? (int)CardTypeEnum.Debit : (int)CardTypeEnum.Credit;
            ReceiptMerchant = response.ReceiptMerchant;
            ReceiptCustomer = response.ReceiptCustomer;
            Date = response.Date;
            MerchantCode = response.MerchantCode;
            TerminalNumber = response.TerminalNumber;
            StoreNumber = response.StoreNumber;
            // The installment count comes from the request, not from the response.
            InstallmentNumber = transaction.Installments;
            CardBIN = response.CardBIN;
        }
    }
} 
