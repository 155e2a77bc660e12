namespace TalbeDex.UI.Windows.Domain.Model
{
    using Helper;
    using Helper.Enums;
    using TalbeDex.Integrator.Core.Enums;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// PaymentBrandInstallmentsMOD.<br />
    /// 
    /// Defines all information about an paymentbrand, returned from the payment APIs, 
    /// general paymentbrand info and installment values.
    /// </summary>
    public class PaymentBrandInstallmentsMOD
    {

        private String _paymentBrandDescription;
        
        /// <summary>
        /// The payment brand description returned by server <br />
        /// This is actually the value that should be used
        /// </summary>
        public String PaymentBrandDescription
        {
            // The server value that is sent with the transaction, while
            // PaymentBrandDescriptionForView is only for display.
            get { return this._paymentBrandDescription;  }
            set { this._paymentBrandDescription = value; }
        } 

        public String PaymentBrandDescriptionForView { get; set; }
        
        /// <summary>
        /// List of available installments values.
        /// </summary>
        public List<InstallmentsMOD> Installments { get; set; }

        /// <summary>
        /// Kept apart from Installments and used when RecurrenceEnabled is true.
        /// </summary>
        public InstallmentsMOD RecurrenceInstallment { get; set; }

        /// <summary>
        /// Gets or sets the cppbat identifier.
        /// </summary>
        /// <value>
        /// The cppbat identifier.
        /// </value>
        public string CppbatId { get; set; }

        public string PvBillName { get; set; }

        public List<decimal> Receipts { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public String Type { get; set; }

        public String AcquirerId { get; set; }

        public bool RecurrenceEnabled { get; set; }

        /// <summary>
        /// Determines whether this instance is credit.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is credit; otherwise, <c>false</c>.
        /// </returns>
        public bool isCredit()
        {
            // Compares the Type attribute of the CREDIT enum value with Type, matching case
            // exactly; a null Type gives false.
            return PaymentBrandTypeEnum.CREDIT.GetAttributeValue<PaymentBrandTypeAttribute, String>(attribute => attribute.Type).Equals(Type);
        }
        /// <summary>
        /// Determines whether this instance is debit.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is debit; otherwise, <c>false</c>.
        /// </returns>
        public bool isDebit()
        {
            // Same comparison against DEBIT; a Type that is neither credit nor debit makes both
            // checks false.
            return PaymentBrandTypeEnum.DEBIT.GetAttributeValue<PaymentBrandTypeAttribute, String>(attribute => attribute.Type).Equals(Type);
        }

        /// <summary>
        /// Decides whether EcommerceAttributesMOD.Validate runs the card checks.
        /// </summary>
        public bool IsEcommerce { get; set; }
    }
}
