namespace TalbeDex.UI.Windows.Domain.Model
{
    using Helper;
    using Helper.Enums;
    using System.ComponentModel.DataAnnotations;
    using System.Text.RegularExpressions;

    /// <summary>
    /// PhoneMOD.<br />
    /// 
    /// Defines all fields that can be edited by user.
    /// </summary>
    public class PhoneMOD : ModelBase
    {
        /// <summary>
        /// The phone
        /// </summary>
        private string _phone;

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneMOD"/> class.
        /// </summary>
        public PhoneMOD() : base(ValidationModelEnum.VIEW) { }

        /// <summary>
        /// Gets or sets the phone, without mask placeholders.
        /// </summary>
        /// <value>
        /// The phone.
        /// </value>
        [CustomValidation(typeof(ValidationHelper), "IsPhoneNumberOrEmpty")]
        public string Phone
        {
            // Returns the stored text with placeholders already stripped, as IsPhoneNumberOrEmpty
            // sees it.
            get { return _phone; }
            set
            {
                // Only the underscore mask placeholders are removed, so "(11) 9999_____" becomes
                // "(11) 9999". A null value is stored as an empty phone.
                _phone = Regex.Replace(value ?? string.Empty, "[_]", string.Empty);
                RaisePropertyChanged("Phone");
            }
        }
    }
}
