/*
 * Search filter for partial client names. It is validated as logic-level model state through
 * ModelBase, and its errors are not shown to the user.
 */
using System.ComponentModel.DataAnnotations;
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public sealed class ClientNameSearchFilterMOD : ModelBase
    {
        public ClientNameSearchFilterMOD()
            : base(Helper.Enums.ValidationModelEnum.LOGIC)
        {
            this.PreventShowErrors = true;
        }

        private string _clientName;

        /// <summary>
        /// DataAnnotations finds a public static method with this exact name on ValidationHelper,
        /// so renaming that method breaks validation at run time, not at compile time.
        /// </summary>
        [CustomValidation(typeof(ValidationHelper),"IsClientnamePartialOrEmpty")]
        public string ClientName
        {
            // A null or unset name reads back as an empty string, so validators and bindings never
            // get null.
            get { return _clientName ?? string.Empty; }
            set
            {
                this._clientName = value;
                // The string literal must match the property name, or bindings will not refresh.
                this.RaisePropertyChanged("ClientName");

            }
        }
    }
}
