namespace TalbeDex.UI.Windows.Domain.Model
{
    using DataAnnotationsExtensions;
    using Helper;
    using Helper.Enums;
    using System.ComponentModel.DataAnnotations;
    using static Helper.Extensions.StringExtension;

    public class RevenueConfigMOD : ModelBase
    {
        /// <summary>
        /// The config identifier
        /// </summary>
        private string _id;
        private int _revenueCategory;
        private string _description;
        private int _paymentAccountType;
        private bool _emitAutomatically;


        /// <summary>
        /// Initializes a new instance of the <see cref="RevenueConfigMOD" /> class.
        /// </summary>
        public RevenueConfigMOD() : base(ValidationModelEnum.LOGIC)
        {
            // Only this constructor hides errors; the other one keeps the base default.
            PreventShowErrors = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RevenueConfigMOD" /> class.
        /// </summary>
        public RevenueConfigMOD(int revenueCategory, string description, int paymentAccountType, bool emitAutomatically) : base(ValidationModelEnum.LOGIC)
        {
            // Each assignment goes through RaisePropertyChanged and revalidates, but no listener
            // exists yet, so errors stay hidden.
            RevenueCategory = revenueCategory;
            Description = description;
            PaymentAccountType = paymentAccountType;
            EmitAutomatically = emitAutomatically;
        }

        /// <summary>
        /// Gets or sets (optional) the config identifier.
        /// </summary>
        /// <value>
        /// The config identifier.
        /// </value>
        public string Id
        {
            get { return _id; }
            set
            {
                // Id skips RaisePropertyChanged, so setting it does not revalidate or notify.
                _id = value;
            }
        }

        /// <summary>
        /// Gets or sets the revenue category.
        /// </summary>
        /// <value>
        /// The revenue category.
        /// </value>
        public int RevenueCategory
        {
            get { return _revenueCategory; }
            set
            {
                // No validation attribute applies, so RevenueCategory accepts any int.
                _revenueCategory = value;
                RaisePropertyChanged("RevenueCategory");
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get { return _description; }
            set
            {
                // Description has no rule and accepts null or empty text.
                _description = value;
                RaisePropertyChanged("Description");
            }
        }

        /// <summary>
        /// Gets or sets the payment account type.
        /// </summary>
        /// <value>
        /// The payment account type.
        /// </value>
        public int PaymentAccountType
        {
            get { return _paymentAccountType; }
            set
            {
                // The account type is stored as a plain int with no range check.
                _paymentAccountType = value;
                RaisePropertyChanged("PaymentAccountType");
            }
        }

        /// <summary>
        /// Gets or sets (optional) a value indicating whether [emit automatically].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [emit automatically]; otherwise, <c>false</c>.
        /// </value>
        public bool EmitAutomatically
        {
            get { return _emitAutomatically; }
            set
            {
                // Defaults to false when it is not set.
                _emitAutomatically = value;
                RaisePropertyChanged("EmitAutomatically");
            }
        }
    }
}
