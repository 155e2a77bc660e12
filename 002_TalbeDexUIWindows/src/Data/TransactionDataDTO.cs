/*
 * Gathers what the client knows about one transaction, filled step by step from several sources.
 * The Update overloads take data from a new transaction request, an open-transaction reply and a
 * stored transaction, and the constructors build the object from an e-commerce reply or a Pix
 * transaction. Each Update writes only its own fields, so the result depends on which overloads
 * ran and in what order. Parsing of text values throws when the text does not fit.
 */
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Helper.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TalbeDex.UI.Windows.Data
{
    public class TransactionDataDTO
    {
        public int InstallmentsNumber { get; set; }
        public decimal InstallmentValue { get; set; }
        public decimal InterestValue { get; set; }
        public decimal TransactionValue { get; set; }
        public string TransactionNumber { get; set; }
        public string TransactionCategory { get; set; }
        public string CompanyPlanPaymentBrandAcquirerTechnology { get; set; }
        public AcquirerEnum Acquirer { get; set; }
        public PaymentBrandEnum PaymentBrand { get; set; }
        public string Type { get; set; }
        public string ClientName { get; set; }
        public string ClientPhone { get; set; }
        public string ClientEmail { get; set; }
        public string ClientDocument { get; set; }
        public bool IsRisky { get; set; }
        public string DocNumber { get; set; }
        public DateTime TransactionDate { get; set; }
        public string TransactionReceipt { get; set; }
        public string RemoteTransactionId { get; set; }
        public decimal Discount { get; set; }
        public List<SplitPaymentDataMOD> SplitPaymentDataDtos { get; set; }
        public string RecurrenceId { get; set; }
        public string PixTransactionId { get; set; }
        public string RevenueId { get; set; }

        public string BillName { get; set; }

        public List<CatalogItemValueMOD> CatalogItemValues { get; set; }
        public List<SeparatedPaymentMOD> SupplierPayments { get; set; }

        public void Update(TransactionReturnMOD transactionReturn)
        {
            InterestValue = transactionReturn.InterestValue;
            TransactionNumber = transactionReturn.Number;
            Type = transactionReturn.CreditOrDebit;
            IsRisky = transactionReturn.Risky;
            // DateTime.Parse reads the text with the current culture and throws FormatException if
            // it cannot.
            TransactionDate = DateTime.Parse(transactionReturn.Date);
            BillName = transactionReturn.BillName;
        }

        public void Update(NewTransactionMOD newTransactionMOD)
        {
            InstallmentsNumber = newTransactionMOD.InstallmentNumber;
            InstallmentValue = newTransactionMOD.InstallmentValue;
            TransactionValue = newTransactionMOD.Value;
            CompanyPlanPaymentBrandAcquirerTechnology = newTransactionMOD.CppbatId;
            // Enum.Parse accepts a member name or number and throws ArgumentException for anything
            // else, so AcquirerID and PaymentBrandDescription must hold valid values.
            Acquirer = (AcquirerEnum)Enum.Parse(typeof(AcquirerEnum), newTransactionMOD.AcquirerID);
            PaymentBrand = (PaymentBrandEnum)Enum.Parse(typeof(PaymentBrandEnum), newTransactionMOD.PaymentBrandDescription);
            Type = newTransactionMOD.Type;
            // ClientName must not be null here, since Trim is called on it.
            ClientName = newTransactionMOD.ClientName.Trim();
            ClientDocument = newTransactionMOD.ClientDocument;
            ClientEmail = newTransactionMOD.ClientEmail;
            ClientPhone = newTransactionMOD.ClientPhone;
            // The null-conditional leaves TransactionCategory null when no category is set.
            TransactionCategory = newTransactionMOD.Category?.Id;
            RemoteTransactionId = newTransactionMOD.RemoteTransactionId;
            CatalogItemValues = newTransactionMOD.CatalogItemValues;
            Discount = newTransactionMOD.Discount;
            SplitPaymentDataDtos = newTransactionMOD.SplitPaymentsData;

        }

        public void Update(TransactionMOD transaction)
        {
            // The name is parsed against AcquirerJavaEnum and its numeric value is then cast to
            // AcquirerEnum. The result is whichever AcquirerEnum member has that number.
            Acquirer = (AcquirerEnum)Enum.Parse(typeof(AcquirerJavaEnum), transaction.Acquirer);
            PaymentBrand = (PaymentBrandEnum)Enum.Parse(typeof(PaymentBrandEnum), transaction.PaymentBrand);
            Type = transaction.CardType;
            TransactionDate = DateTime.Parse(transaction.TransactionDate);
            DocNumber = transaction.Nsu;
            InstallmentsNumber = transaction.InstallmentsNumber;
            TransactionNumber = transaction.TransactionNumber;
            // When InterestValue is text, InvariantCulture reads '.' as the decimal separator.
            InterestValue = Convert.ToDecimal(transaction.InterestValue, CultureInfo.InvariantCulture);
        }

        internal void UpdateTransactionReceipt(string receiptMerchant, string receiptCustomer)
        {
            // The merchant copy comes first. A null part counts as empty in string concatenation,
            // so if only one receipt is present the result is just that text.
            TransactionReceipt = receiptMerchant + receiptCustomer;
        }

        public TransactionDataDTO() { }

        /// <summary>
        /// Reads every field from Receipt, so Receipt must not be null.
        /// </summary>
        public TransactionDataDTO(EcommerceReturnMOD ecommerceReturnMOD) {
            BillName = ecommerceReturnMOD.Receipt.BillName;
            ClientName = ecommerceReturnMOD.Receipt.CardOwnerName;
            DocNumber = ecommerceReturnMOD.Receipt.MerchantDocument;
            // int.Parse throws if the receipt's installment count is not integer text.
            InstallmentsNumber = int.Parse(ecommerceReturnMOD.Receipt.InstallmentsNumber);
            // The values arrive with a '.' decimal separator. For example, "12.50" becomes 12.50m
            // on any machine culture.
            InstallmentValue = decimal.Parse(ecommerceReturnMOD.Receipt.InstallmentValue, CultureInfo.InvariantCulture);
            TransactionNumber = ecommerceReturnMOD.Receipt.TransactionNumber;
            TransactionValue = decimal.Parse(ecommerceReturnMOD.Receipt.TransactionValue, CultureInfo.InvariantCulture);
            RecurrenceId = ecommerceReturnMOD.Receipt.RecurrenceId;
        }

        public TransactionDataDTO(PixTransactionMOD pixTransactionMOD) {
            PixTransactionId = pixTransactionMOD.Id;
            BillName = pixTransactionMOD.BillName;
            ClientName = pixTransactionMOD.ClientName;
            InstallmentsNumber = 1;
            // The value is divided by 100, so 1250 becomes 12.50m. A Pix sale is a single
            // installment equal to the whole value.
            decimal valueDecimal = (decimal)pixTransactionMOD.Value / 100;
            InstallmentValue = valueDecimal;
            // The last '-' separated segment becomes the transaction number. For example, id a-b-c
            // gives c, and an id without '-' is used whole.
            string[] idArray = pixTransactionMOD.Id.Split('-');
            TransactionNumber = idArray[idArray.Length-1];
            TransactionValue = valueDecimal;
        }
    }
}
