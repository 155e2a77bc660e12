namespace TalbeDex.UI.Windows.Domain.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// PaymentBrandsInstallmentsValuesMOD.<br />
    ///
    /// Defines OBJECT that will be returned from the payment APIs.
    /// 
    /// </summary>
    public class PaymentBrandsInstallmentsValuesMOD
    {
        private List<PaymentBrandInstallmentsMOD> _pinpadDto;
        private List<PaymentBrandInstallmentsMOD> _ecommerceDto;

        /// <summary>
        /// Gets or sets the pinpad dto.
        /// </summary>
        /// <value>
        /// The pinpad dto.
        /// </value>
        public List<PaymentBrandInstallmentsMOD> PinpadDto
        {
            // Lazily creates the list, so a response that leaves out the pinpad brands reads as
            // empty rather than null.
            get
            {
                if (_pinpadDto == null)
                {
                    _pinpadDto = new List<PaymentBrandInstallmentsMOD>();
                }
                return _pinpadDto;
            }
            set
            {
                _pinpadDto = value;
            }
        }

        /// <summary>
        /// Gets or sets the ecommerce dto.
        /// </summary>
        /// <value>
        /// The ecommerce dto.
        /// </value>
        public List<PaymentBrandInstallmentsMOD> EcommerceDto
        {
            // Same lazy creation for the online brands.
            get
            {
                if (_ecommerceDto == null)
                {
                    _ecommerceDto = new List<PaymentBrandInstallmentsMOD>();
                }
                return _ecommerceDto;
            }
            set
            {
                _ecommerceDto = value;
            }
        }

        /// <summary>
        /// Gets or sets the currency rate.
        /// </summary>
        /// <value>
        /// The currency rate.
        /// </value>
        public String CurrencyRate { get; set; }

        /// <summary>
        /// Gets or sets the currency tax.
        /// </summary>
        /// <value>
        /// The currency tax.
        /// </value>
        public String CurrencyTax { get; set; }

        /// <summary>
        /// Gets or sets the catastrophe mode on.
        /// </summary>
        /// <value>
        /// The catastrophe mode on.
        /// </value>
        public String CatastropheModeOn { get; set; }

        /// <summary>
        /// Gets or sets the catastrophe URL.
        /// </summary>
        /// <value>
        /// The catastrophe URL.
        /// </value>
        public String CatastropheURL { get; set; }
    }
}
