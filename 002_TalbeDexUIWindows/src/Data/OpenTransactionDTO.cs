/*
 * Flattens a TransactionDataDTO into the text and list fields sent when opening a transaction, and
 * all copying happens once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TalbeDex.UI.Windows.Domain.Model;

namespace TalbeDex.UI.Windows.Data
{
    public class OpenTransactionDTO
    {
        public string Type { get; set; }
        public string Value { get; set; }
        public string Installments { get; set; }
        public string PaymentBrandDescription { get; set; }
        public string PlanPaymentBrandAcquirerTechnology { get; set; }
        public string ClientName { get; set; }
        public string CategoryOptionId{ get; set; }
        public string ClientEmail { get; set; }        
        public string ClientDocument { get; set; }
        public List<SplitPaymentDataMOD> SplitPaymentDataDtos { get; set; }
        public string RemoteTransactionId { get; set; }
        public List<CatalogItemValueMOD> CatalogItemValues { get; set; }
        public decimal Discount { get; set; }

        public OpenTransactionDTO(TransactionDataDTO transaction)
        {
            Type = transaction.Type;
            // The en-US culture fixes '.' as the decimal separator, so 12.50m becomes "12.50" even
            // on a machine whose culture writes 12,50.
            Value = transaction.TransactionValue.ToString(CultureInfo.GetCultureInfo("en-US"));
            Installments = transaction.InstallmentsNumber.ToString();
            // Sends the enum member name, not its number.
            PaymentBrandDescription = transaction.PaymentBrand.ToString();
            ClientName = transaction.ClientName;
            ClientEmail = transaction.ClientEmail;
            ClientDocument = transaction.ClientDocument;
            PlanPaymentBrandAcquirerTechnology = transaction.CompanyPlanPaymentBrandAcquirerTechnology;
            // Takes the category id text, which is null when the source had no category.
            CategoryOptionId = transaction.TransactionCategory;
            // The lists are assigned by reference, so later changes to the source lists show up
            // here too.
            SplitPaymentDataDtos = transaction.SplitPaymentDataDtos;
            RemoteTransactionId = transaction.RemoteTransactionId;
            CatalogItemValues = transaction.CatalogItemValues;
            Discount = transaction.Discount;
        }
    }
}
