namespace TalbeDex.UI.Windows.Domain.Model
{
    using Helper;
    using Helper.Enums;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Base class from all Models.
    /// Defines all access modifier for errors.
    /// Also, allows any Model to implement a specific or a combination of Validation Mode.
    /// </summary>
    public abstract class ModelBase : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The mode is stored here, but none of the code in this class reads it.
        /// </summary>
        private ValidationModelEnum _validationModel;
        private bool _isValid;
        private List<ValidationResult> _errors;

        /// <summary>
        /// xceed DataGridView always check for the Error Property.
        /// This implementation fixes the problem inside of DataGridView.
        /// </summary>
        /// <returns></returns>
        [IgnoreProperty]
        public string Error { get { return ""; } }

        //While true, validation errors are not presented.
        private bool _preventShowErrors = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelBase"/> class.
        /// </summary>
        /// <param name="mode_">The mode.</param>
        public ModelBase(ValidationModelEnum mode_)
        {
            _validationModel = mode_;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        [IgnoreProperty]
        public bool IsValid
        {
            get { return _isValid; }
            protected set
            {
                _isValid = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("IsValid"));
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propName_">The property name.</param>
        public void RaisePropertyChanged(string propName_)
        {
            // Every property change revalidates the whole model before listeners hear about it, so
            // IsValid is always current when a binding reacts.
            Validate();
            if (PropertyChanged != null)
            {
                // Error display is switched on only when someone is listening. A model with no
                // bound view keeps errors hidden and still updates IsValid.
                _preventShowErrors = false;
                PropertyChanged(this, new PropertyChangedEventArgs(propName_));
            }
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // Errors is rebuilt from scratch each time, so fixed fields drop out of the list.
            Errors.Clear();
            foreach (var field in GetType().GetProperties().Where(p =>
            {
                // Properties declared on ModelBase, such as IsValid, Errors and the indexer, are
                // skipped, since they hold no user input.
                return (p.DeclaringType != typeof(ModelBase));
            }))
            {
                ValidateProperties(field.Name);
            }
            // An empty Errors list means valid. A model with no validation attributes is always
            // valid.
            IsValid = !Errors.Any();
            return !Errors.Any();
        }

        /// <summary>
        /// Clears the invalid properties.
        /// </summary>
        public void ClearInvalid()
        {
            IEnumerable<PropertyInfo> properties = GetType().GetProperties().Where(p =>
            {
                return (p.DeclaringType != typeof(ModelBase));
            });

            // The flag is saved and set true so the refresh below makes every bound field read an
            // empty error, then it is put back.
            bool lastPreventShowErrors = PreventShowErrors;

            PreventShowErrors = true;
            foreach (var field in properties)
            {
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(field.Name));
            }
            PreventShowErrors = lastPreventShowErrors;
        }

        [IgnoreProperty]
        public bool PreventShowErrors
        {
            get
            {
                return _preventShowErrors;
            }
            set
            {
                _preventShowErrors = value;
            }
        }

        /// <summary>
        /// Gets the errors.
        /// </summary>
        /// <value>
        /// The errors.
        /// </value>
        [IgnoreProperty]
        public List<ValidationResult> Errors
        {
            get
            {
                // Created lazily so Errors is never null, even before the first Validate.
                if (_errors == null)
                {
                    _errors = new List<ValidationResult>();
                }
                return _errors;
            }
        }

        /// <summary>
        /// Validates the properties.
        /// </summary>
        /// <param name="fieldToValidate_">The field to validate.</param>
        /// <returns></returns>
        [IgnoreProperty]
        private string ValidateProperties(string fieldToValidate_)
        {
            var property = GetType().GetProperty(fieldToValidate_);
            var propValue = property.GetValue(this, null);
            var vc = new ValidationContext(this, null, null);
            vc.MemberName = fieldToValidate_;
            // The count is taken first so only an error added for this one property is returned.
            var savedCount = Errors.Count;
            // Results are appended to the shared Errors list; the indexer takes its own back out.
            Validator.TryValidateProperty(propValue, vc, Errors);
            if (Errors.Count > savedCount)
            {
                // If a property has more than one failing rule, only its last error is shown.
                return Errors[Errors.Count - 1].ErrorMessage;
            }
            return string.Empty;

        }

        /// <summary>
        /// Gets the <see cref="System.String"/> with the specified field name.
        /// </summary>
        /// <value>
        /// The <see cref="System.String"/>.
        /// </value>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns></returns>
        [IgnoreProperty]
        public string this[string fieldName]
        {
            get
            {
                // IDataErrorInfo entry point used by WPF bindings; while errors are hidden, every
                // field reports no error. What a query adds to Errors is removed again, so repeated
                // queries leave the list as the last Validate built it.
                if (PreventShowErrors) return string.Empty;
                var savedCount = Errors.Count;
                var error = ValidateProperties(fieldName);
                Errors.RemoveRange(savedCount, Errors.Count - savedCount);
                return error;
            }
        }
    }
}
