namespace TalbeDex.UI.Windows.Domain.Model
{
    using DataAnnotationsExtensions;
    using Helper;
    using Helper.Enums;
    using System.ComponentModel.DataAnnotations;
    using static Helper.Extensions.StringExtension;

    /// <summary>
    /// One installment of a medical revenue; Value must be positive, and Date is checked by IsDate.
    /// </summary>
    public class RevenueInstallmentMOD : ModelBase
    {
        /// <summary>
        /// The value
        /// </summary>
        private decimal _value;

        /// <summary>
        /// The date
        /// </summary>
        private string _date;

        /// <summary>
        /// The installment number
        /// </summary>
        private int _installmentNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="RevenueInstallmentMOD" /> class.
        /// </summary>
        public RevenueInstallmentMOD() : base(ValidationModelEnum.LOGIC)
        {
            // Errors stay hidden until the form first changes a value through a binding.
            PreventShowErrors = true;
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
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>
        /// The date.
        /// </value>
        [CustomValidation(typeof(ValidationHelper), "IsDate")]
        public string Date
        {
            get { return _date; }
            set
            {
                // Stored unchanged with no unmasking, unlike the document setters, so IsDate sees
                // the raw masked text.
                _date = value;
                RaisePropertyChanged("Date");
            }
        }

        /// <summary>
        /// Gets or sets the installment number.
        /// </summary>
        /// <value>
        /// The installment number.
        /// </value>
        public int InstallmentNumber
        {
            get { return _installmentNumber; }
            set
            {
                // No rule applies, so any number, including zero or a negative one, is accepted.
                _installmentNumber = value;
                RaisePropertyChanged("InstallmentNumber");
            }
        }
    }
}
