namespace TalbeDex.UI.Windows.Domain.Model
{
    using DataAnnotationsExtensions;
    using Helper;
    using Helper.Enums;
    using Helper.Extensions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// NewTransactionMOD.<br />
    /// 
    /// Defines all fields that can be edited by user.
    /// </summary>
    public sealed class NewTransactionMOD : ModelBase
    {

        private decimal _value;
        private string _type;
        private string _paymentBrandDescription;
        private decimal _installmentValue;
        private int _installmentNumber;
        private string _clientName;
        private string _clientPhone;
        private string _clientDocument;
        private string _clientEmail;
        private SelectBoxMOD _category;

        /// <summary>
        /// Defines which Payment Brand was selected and sent to the 
        /// PinpadTransactionMOD, so that we know wich BIT to use.
        /// Defines the value that will appear for the user.
        /// </summary>
        [Required(ErrorMessage = "MissingPaymentBrandDescription")]
        public string PaymentBrandDescription
        {
            // Returns the value shown to the user; PinpadTransactionMOD uses this description to
            // tell which brand was chosen.
            get { return _paymentBrandDescription; }
            set
            {
                _paymentBrandDescription = value;
                RaisePropertyChanged("PaymentBrandDescription");
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        [Min(0.01, ErrorMessage = "MissingValue")]
        public decimal Value
        {
            // Min(0.01) rejects zero and negative amounts, so the default 0 is invalid until an
            // amount is entered.
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [Required(ErrorMessage = "MissingType")]
        public string Type
        {
            get { return _type; }
            set
            {
                _type = value;
                RaisePropertyChanged("Type");
            }
        }

        /// <summary>
        /// Gets or sets the installment value.
        /// </summary>
        /// <value>
        /// The installment value.
        /// </value>
        [Min(0.01, ErrorMessage = "MissingInstallmentValue")]
        public decimal InstallmentValue
        {
            // Must be at least 0.01 as well, so an unset installment value of 0 also fails
            // validation.
            get { return _installmentValue; }
            set
            {
                _installmentValue = value;
                RaisePropertyChanged("InstallmentValue");
            }
        }

        /// <summary>
        /// Gets or sets the installment number.
        /// </summary>
        /// <value>
        /// The installment number.
        /// </value>
        [Min(0, ErrorMessage = "MissingInstallmentNumber")]
        public int InstallmentNumber
        {
            // Min(0) allows zero, so an untouched InstallmentNumber of 0 passes validation.
            get { return _installmentNumber; }
            set
            {
                _installmentNumber = value;
                RaisePropertyChanged("InstallmentNumber");
            }
        }

        /// <summary>
        /// Gets or sets the name of the client.
        /// </summary>
        /// <value>
        /// The name of the client.
        /// </value>
        [CustomValidation(typeof(ValidationHelper), "IsNamePersonPartialOrEmpty")]
        public string ClientName
        {
            // The getter turns null into an empty string, so bindings and
            // IsNamePersonPartialOrEmpty never see null.
            get { return _clientName ?? string.Empty; }
            set
            {
                // Runs of spaces are collapsed before storing. A null value is passed to
                // RemoveMultipleSpaces as is.
                _clientName = value.RemoveMultipleSpaces();
                RaisePropertyChanged("ClientName");
            }
        }

        /// <summary>
        /// Gets or sets the client phone.
        /// </summary>
        /// <value>
        /// The client phone.
        /// </value>
        public string ClientPhone
        {
            // Phone and email have no validation attribute here, so any text is accepted.
            get { return _clientPhone; }
            set
            {
                _clientPhone = value;
                RaisePropertyChanged("ClientPhone");
            }
        }

        /// <summary>
        /// Removes formats from the given field.
        /// Possible formats: 000.000.000-00 or 00.000.000/0000-00
        /// </summary>
        [CustomValidation(typeof(ValidationHelper), "IsDocumentOrEmpty")]
        public string ClientDocument
        {
            get { return _clientDocument; }
            set
            {
                // Null is ignored; otherwise ".", "-", "_" and "/" are stripped, so
                // "12.345.678/0001-90" is stored as "12345678000190".
                if (value != null)
                {
                    _clientDocument = System.Text.RegularExpressions.Regex.Replace(value, "[-._/]", string.Empty);
                    RaisePropertyChanged("ClientDocument");
                }
            }
        }

        /// <summary>
        /// Gets or sets the client email.
        /// </summary>
        /// <value>
        /// The client email.
        /// </value>
        public string ClientEmail
        {
            get { return _clientEmail; }
            set
            {
                _clientEmail = value;
                RaisePropertyChanged("ClientEmail");
            }
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        public SelectBoxMOD Category
        {
            get { return _category; }
            // Category is not validated; assigning it only triggers the full revalidation in
            // RaisePropertyChanged.
            set { 
                _category = value;
                RaisePropertyChanged("Category");
            }
        }

        /// <summary>
        /// These plain properties bypass RaisePropertyChanged, so setting them does not revalidate
        /// the model.
        /// </summary>
        public string CppbatId { get; set; }
        public string AcquirerID { get; set; }
        public string PvBillName { get; set; }
        public string RemoteTransactionId { get; set; }
        private List<CatalogItemValueMOD> _catalogItemValues;
        public List<CatalogItemValueMOD> CatalogItemValues
        {
            // Created on first read, so callers can add catalog items without a null check;
            // assigning null resets it on the next read.
            get
            {
                if (_catalogItemValues == null)
                {
                    _catalogItemValues = new List<CatalogItemValueMOD>();
                }
                return _catalogItemValues;
            }
            set
            {
                _catalogItemValues = value;
            }
        }
        public decimal Discount { get; set; }

        #region Split payment
        private List<SplitPaymentDataMOD> _splitPaymentsData;
        /// <summary>
        /// Never returns null; a null assignment gets a new empty list on the next read.
        /// </summary>
        public List<SplitPaymentDataMOD> SplitPaymentsData
        {
            get
            {
                if (_splitPaymentsData == null) {
                    _splitPaymentsData = new List<SplitPaymentDataMOD>();
                }
                return _splitPaymentsData;
            }
            set {
                _splitPaymentsData = value;
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="NewTransactionMOD"/> class.
        /// </summary>
        public NewTransactionMOD() : base(ValidationModelEnum.LOGIC)
        {
            // Errors stay hidden until a bound view receives its first change.
            PreventShowErrors = true;
        }
    }
}
