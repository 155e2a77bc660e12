/*
 * A transaction as listed and shown in detail. It holds the date, number, client, value and
 * installment terms, brand, product, status, category and option, and acquirer and card data. It
 * also holds installment details, catalog items, split and discount amounts, and flags for cancel,
 * reprint and voucher.
 */
using TalbeDex.UI.Windows.Domain.Model;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public sealed class TransactionMOD
    {
        public string TransactionDate { get; set; }

        public string TransactionNumber { get; set; }

        public string ClientName { get; set; }

        public string ClientDocument { get; set; }

        public decimal Value { get; set; }

        public int InstallmentsNumber { get; set; }

        public decimal InstallmentValue { get; set; }

        public string PaymentBrand { get; set; }

        public string Product { get; set; }

        public string Status { get; set; }

        public string TransactionCategory { get; set; }

        public string TransactionCategoryOption { get; set; }

        public string Acquirer { get; set; }

        public string CardType { get; set; }

        public string Nsu { get; set; }

        public string InterestValue { get; set; }

        public string AutorizationCode { get; set; }

        public string CardLastFourDigits { get; set; }

        public List<InstallmentDetailsMOD> InstallmentDetailsDTOs { get; set; }

        public bool IsCancelable { get; set; }

        public bool IsReprintable { get; set; }

        public bool VoucherExists { get; set; }

        public string TransactionReceipt { get; set; }

        public List<CatalogItemMOD> CatalogItemDtos { get; set; }

        public decimal SeparatedValue { get; set; }

        public bool IsSplitTransaction { get; set; }

        public decimal Discount { get; set; }

        /// <summary>
        /// Hashes the JSON text with null properties dropped. The contents of both lists count
        /// toward the hash, and any mutation changes it, so an instance must stay unchanged while
        /// it is in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            return JsonConvert.SerializeObject(this,
                new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore })
                    .GetHashCode();
        }
    }
}
