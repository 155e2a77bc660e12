namespace TalbeDex.UI.Windows.Domain.Model
{
    using Helper;
    using Helper.Enums;
    using System;
    using System.Linq;

    /// <summary>
    /// InstallmentDetailsMOD.<br />
    /// 
    /// Defines all information about an installment, returned from the payment APIs.
    /// 
    /// </summary>
    public class InstallmentDetailsMOD
    {
        public String Date { get; set; }
        /// <summary>
        /// MerchantValue and LendValue are kept apart; SeparatedPaymentValue is the part of the
        /// installment that is paid separately.
        /// </summary>
        public decimal MerchantValue { get; set; }
        public decimal LendValue { get; set; }
        public String Status { get; set; }
        public int InstallmentNumber { get; set; }
        public String DateMerchantPayment { get; set; }

        /// <summary>
        /// Defines which part of the installment will be seperatelly payed.
        /// </summary>
        public decimal SeparatedPaymentValue { get; set; }

        public String InstallmentId { get; set; }

        public String NotAnticipatable { get; set; }

        public String Invoice { get; set; }

        /// <summary>
        /// Unlike InstallmentNumber, the total count here is held as a decimal.
        /// </summary>
        public decimal InstallmentsNumber { get; set; }

        public String Currency { get; set; }

        /// <summary>
        /// Tells whether SeparatedPaymentValue can be used for this installment.
        /// </summary>
        public Boolean IsSeparatedPaymentAvaible { get; set; }

    }
}
