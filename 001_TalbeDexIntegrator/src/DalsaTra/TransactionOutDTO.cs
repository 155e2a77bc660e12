/*
 * Holds the fields gathered from a SiTef interaction until the TransactionResult constructor turns
 * them into a public result. Its property names are the Save targets in FieldTypeEnum. NsuSitef
 * and DocNumber are both kept because TransactionResult chooses between them by acquirer. A
 * CardNetwork left at None makes that constructor work out the network from InstitutionName and
 * CardType.
 */
using System;
using TalbeDex.Integrator.Core.Enums;

namespace TalbeDex.Integrator.DalsaTra
{
    class TransactionOutDTO
    {
        public string CardBIN { get; set; }
        public string Message { get; set; }

        public string DocNumber { get; set; }

        public string AuthorizationNumber { get; set; }
        public string ReceiptCustomer { get; set; }

        public string ReceiptMerchant { get; set; }

        /// <summary>
        /// Kept as text in the current culture; TransactionResult parses it in the same culture.
        /// </summary>
        public string Ammount { get; set; }
        public PaymentMethodEnum CardType { get; set; }

        public DateTime Date { get; set; }

        public string InstitutionName { get; set; }

        public string MerchantCode { get; set; }

        public string TerminalNumber { get; set; }

        public string StoreNumber { get; set; }
        public AcquirerEnum Acquirer { get; set; }
        public CardNetworkEnum CardNetwork { get; set; }
        public string NsuSitef { get; set; }
        public string BufferHint { get; set; }
    }
}
