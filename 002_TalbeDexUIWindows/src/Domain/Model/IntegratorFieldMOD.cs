namespace TalbeDex.UI.Windows.Domain.Model
{

    /// <summary>
    /// IntegratorFieldMOD.<br />
    /// 
    /// Defines each DTO returned from the payment APIs.
    /// </summary>
    public class IntegratorFieldMOD
    {
        /// <summary>
        /// Plain string triple with no validation and no change notification.
        /// </summary>
        private string _field;
        private string _fieldName;
        private string _fieldValue;

        /// <summary>
        /// Gets or sets the field.
        /// </summary>
        /// <value>
        /// The field.
        /// </value>
        public string Field
        {
            // Field, FieldName and FieldValue are stored without any checks.
            get { return _field; }
            set { _field = value; }
        }

        /// <summary>
        /// Gets or sets the name of the field.
        /// </summary>
        /// <value>
        /// The name of the field.
        /// </value>
        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        /// <summary>
        /// Gets or sets the field value.
        /// </summary>
        /// <value>
        /// The field value.
        /// </value>
        public string FieldValue
        {
            // Values are kept as raw strings; converting them is left to whoever reads them.
            get { return _fieldValue; }
            set { _fieldValue = value; }
        }
    }
}
