namespace TalbeDex.UI.Windows.Domain.Model
{
    using Helper;
    using Helper.Enums;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// CredentialsMOD.<br />
    /// 
    /// Defines all fields that can be edited by user.
    /// </summary>
    public sealed class CredentialsMOD : ModelBase
    {
        private string _userName;
        private string _password;

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        [CustomValidation(typeof(ValidationHelper), "IsEmail")]
        public string UserName
        {
            get { return _userName; }
            set {
                // Every assignment reruns Validate on the whole model, so Password is checked
                // again too.
                _userName = value;
                RaisePropertyChanged("UserName");
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        [CustomValidation(typeof(ValidationHelper), "IsPassword")]
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged("Password");
            }
        }

        /// <summary>
        /// Machine details sent with the credentials; they are not validated because they have no
        /// attributes.
        /// </summary>
        public List<string> MacAdress { get; set; }

        /// <summary>
        /// PcName has no validation attribute, so it never adds errors.
        /// </summary>
        public string PcName { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CredentialsMOD"/> class.
        /// </summary>
        public CredentialsMOD() : base(ValidationModelEnum.VIEW)
        {

        }
    }
}
