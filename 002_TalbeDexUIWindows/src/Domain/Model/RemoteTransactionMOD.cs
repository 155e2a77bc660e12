/*
 * Remote transaction as received: client contact data, amount, installment terms, whether
 * installments may change, payment brand and optional split payments.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public sealed class RemoteTransactionMOD
    {
        public string TransactionDate { get; set; }

        public bool InstallmentsCanChange { get; set; }

        public string TransactionNumber { get; set; }

        public decimal Value { get; set; }

        public int InstallmentsNumber { get; set; }

        public decimal InstallmentValue { get; set; }

        public string PaymentBrand { get; set; }

        public string Id { get; set; }

        public string ClientName { get; set; }

        public string ClientDocument { get; set; }

        public string ClientEmail { get; set; }

        public string ClientPhone { get; set; }

        public List<SplitPaymentDataMOD> Splits { get; set; }

        /// <summary>
        /// The hash is the string hash of the JSON with null properties left out. Equal non-null
        /// values give equal hashes, and a null property counts as absent. Changing any property
        /// changes the hash, so an instance must not be mutated while it sits inside a hash-based
        /// collection.
        /// </summary>
        public override int GetHashCode()
        {
            return JsonConvert.SerializeObject(this,
                new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore })
                    .GetHashCode();
        }
    }
}
