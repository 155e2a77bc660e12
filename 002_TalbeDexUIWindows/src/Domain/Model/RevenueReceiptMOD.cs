namespace TalbeDex.UI.Windows.Domain.Model
{
    using Helper;
    using Helper.Enums;
    using System.ComponentModel.DataAnnotations;
    using System.Text.RegularExpressions;

    /// <summary>
    /// RevenueReceiptMOD.<br />
    /// 
    /// Defines all fields that can be edited by user.
    /// </summary>
    public class RevenueReceiptMOD : ModelBase
    {
        /// <summary>
        /// The revenue identifier
        /// </summary>
        public string RevenueId { get; set; }

        /// <summary>
        /// The payer name
        /// </summary>
        private string _payerName;

        /// <summary>
        /// The payer document
        /// </summary>
        private string _payerDocument;

        /// <summary>
        /// The patient name
        /// </summary>
        private string _patientName;

        /// <summary>
        /// The patient document
        /// </summary>
        private string _patientDocument;

        /// <summary>
        /// Gets or sets the name of the payer.
        /// </summary>
        /// <value>
        /// The name of the payer.
        /// </value>
        [CustomValidation(typeof(ValidationHelper), "IsNamePerson")]
        public string PayerName
        {
            get { return _payerName; }
            set
            {
                // Unlike the document setters, null is stored here, so clearing the field also
                // clears the value checked by IsNamePerson.
                _payerName = value;
                RaisePropertyChanged("PayerName");
            }
        }

        /// <summary>
        /// Gets or sets the payer document.
        /// </summary>
        /// <value>
        /// The payer document.
        /// </value>
        [CustomValidation(typeof(ValidationHelper), "IsDocument")]
        public string PayerDocument
        {
            get { return _payerDocument; }
            set
            {
                if (value != null)
                {
                    // Dots, dashes, underscores and slashes are removed, so "123.456.789-00" is
                    // stored as "12345678900". Null is ignored and the old value kept.
                    _payerDocument = Regex.Replace(value, "[-._/]", string.Empty);
                    RaisePropertyChanged("PayerDocument");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the patient.
        /// </summary>
        /// <value>
        /// The name of the patient.
        /// </value>
        [CustomValidation(typeof(ValidationHelper), "IsNamePerson")]
        public string PatientName
        {
            get { return _patientName; }
            set
            {
                // Null is stored, just as for PayerName.
                _patientName = value;
                RaisePropertyChanged("PatientName");
            }
        }

        /// <summary>
        /// Gets or sets the patient document.
        /// </summary>
        /// <value>
        /// The patient document.
        /// </value>
        [CustomValidation(typeof(ValidationHelper), "IsDocument")]
        public string PatientDocument
        {
            get { return _patientDocument; }
            set
            {
                if (value != null)
                {
                    // Same unmasking as PayerDocument; null leaves the previous value in place.
                    _patientDocument = Regex.Replace(value, "[-._/]", string.Empty);
                    RaisePropertyChanged("PatientDocument");
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RevenueReceiptMOD"/> class.
        /// </summary>
        public RevenueReceiptMOD() : base(ValidationModelEnum.BOTH)
        {
            // Mode BOTH is passed to the base, but errors still stay hidden until the first change
            // that has a listener.
            PreventShowErrors = true;
        }
    }
}
