/*
 * Result returned for a transaction: its number, risk flag, interest, credit or debit type, date,
 * bill name and supplier payments.
 */
using System.Collections.Generic;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public class TransactionReturnMOD
    {
        public string Number { get; set; }

        public bool Risky { get; set; }

        public decimal InterestValue { get; set; }

        public string CreditOrDebit { get; set; }

        public string Date { get; set; }

        public string BillName { get; set; }

        public List<SeparatedPaymentMOD> SupplierPayments { get; set; }

    }
}
