/*
 * One share of a separated payment, naming a supplier, its values as text and a payment type, plus
 * a check for supplier shares in a list.
 */
using System.Collections.Generic;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public class SeparatedPaymentMOD
    {

        public string SupplierName { get; set; }

        public string SupplierNumber { get; set; }

        public string PaymentValueToSupplier { get; set; }

        public string PaymentValue { get; set; }

        public string SeparatedPaymentType { get; set; }

        /// <summary>
        /// Returns true as soon as any entry's type equals "SUPPLIER" exactly, case included; a
        /// null or empty list gives false.
        /// </summary>
        public static bool HasSupplierPayments(List<SeparatedPaymentMOD> payments)
        {
            if (payments != null && payments.Count != 0)
            {
                foreach (var payment in payments)
                {
                    if (payment.SeparatedPaymentType == "SUPPLIER")
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
