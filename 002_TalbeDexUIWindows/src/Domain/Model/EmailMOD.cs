namespace TalbeDex.UI.Windows.Domain.Model
{
    using Helper;
    using Helper.Enums;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// EmailMOD.<br />
    /// 
    /// Defines all fields that can be edited by user.
    /// </summary>
    public class EmailMOD : ModelBase
    {
        /// <summary>
        /// The email
        /// </summary>
        private string _email;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailMOD"/> class.
        /// </summary>
        public EmailMOD() : base(ValidationModelEnum.VIEW) { }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        [CustomValidation(typeof(ValidationHelper), "IsEmailOrEmpty")]
        public string Email
        {
            // The value is returned exactly as entered, since the setter does not trim or unmask
            // it.
            get { return _email; }
            set
            {
                // Stored as typed, with no trimming; IsEmailOrEmpty also accepts an empty value.
                _email = value;
                RaisePropertyChanged("Email");
            }
        }
    }
}
