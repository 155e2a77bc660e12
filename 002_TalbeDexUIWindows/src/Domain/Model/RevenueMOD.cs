/*
 * Form model for registering a revenue, validated through ModelBase attributes, that keeps a list
 * of dated installments in step with the total value, installment count and start date. Setting
 * InstallmentNumber grows or trims Installments and, unless the chosen config is a one-time
 * payment, redistributes the value. Setting Date redistributes too. UpdateInstallments splits the
 * value into rounded shares one month apart from the start date. Setting Value alone redistributes
 * nothing, so InstallmentNumber or Date must be set after it for the shares to follow.
 */
using DataAnnotationsExtensions;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Globalization;
using TalbeDex.UI.Windows.Helper.Extensions;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public class RevenueMOD : ModelBase
    {
        private decimal _value;

        /// <summary>
        /// Starts at 1 to match the single installment that the Installments getter creates.
        /// </summary>
        private int _installmentNumber = 1;

        private BindingList<RevenueInstallmentMOD> _installments;

        private string _clientName;

        private string _revenueConfigId;

        private RevenueConfigMOD _revenueConfigMOD;

        /// <summary>
        /// Default date in the fixed "dd/MM/yyyy HH:mm:ss" pattern that UpdateInstallments parses,
        /// whatever the current culture.
        /// </summary>
        private string _date = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);

        private int? _paymentBrand;

        /// <summary>
        /// Uses the LOGIC validation mode and turns on ModelBase's PreventShowErrors.
        /// </summary>
        public RevenueMOD() : base(ValidationModelEnum.LOGIC)
        {
            PreventShowErrors = true;
        }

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

        [Min(1, ErrorMessage = "MissingInstallmentNumber")]
        public int InstallmentNumber
        {
            get { return _installmentNumber; }
            set
            {
                _installmentNumber = value;

                // Grows by appending numbered installments, e.g. going from 1 to 3 adds numbers 2
                // and 3. Shrinking removes items from the end, and a value of 0 empties the list.
                if (value > Installments.Count)
                {
                    for (int i = Installments.Count; i < value; i++)
                    {
                        Installments.Add(new RevenueInstallmentMOD() { InstallmentNumber = i + 1 });
                    }
                }
                else
                {
                    for (int i = Installments.Count; i > value; --i)
                    {
                        Installments.RemoveAt(Installments.Count - 1);
                    }
                }

                // With no config chosen the split still runs; only a ONE_TIME_PAYMENT category
                // leaves the installment values as they were.
                if (RevenueConfigMOD == null || RevenueConfigMOD.RevenueCategory != (int)RevenueCategoryEnum.ONE_TIME_PAYMENT)
                {
                    UpdateInstallments();
                }
                RaisePropertyChanged("InstallmentNumber");
            }
        }

        [RecursiveValidate]
        public BindingList<RevenueInstallmentMOD> Installments
        {
            get
            {
                // Created lazily with one installment numbered 1, and every list change is
                // re-raised as an "Installments" property change so bindings refresh. A list
                // assigned through the setter gets no such forwarding.
                if (_installments == null)
                {
                    _installments = new BindingList<RevenueInstallmentMOD>();

                    _installments.Add(new RevenueInstallmentMOD() { InstallmentNumber = 1 });

                    _installments.ListChanged += delegate (object sender, ListChangedEventArgs e)
                    {
                        RaisePropertyChanged("Installments");
                    };
                }
                return _installments;
            }
            set
            {
                _installments = value;
                RaisePropertyChanged("Installments");
            }
        }

        [CustomValidation(typeof(ValidationHelper),
            nameof(ValidationHelper.IsNamePersonPartialOrEmpty))]
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                // Runs of spaces are collapsed before the name is stored.
                _clientName = value.RemoveMultipleSpaces();
                RaisePropertyChanged("ClientName");
            }
        }

        public string RevenueConfigId
        {
            get { return _revenueConfigId; }
            // Changes only through the RevenueConfigMOD setter.
            private set
            {
                _revenueConfigId = value;
            }
        }

        [Required]
        public RevenueConfigMOD RevenueConfigMOD
        {
            get { return _revenueConfigMOD; }
            set
            {
                _revenueConfigMOD = value;
                // Assigning null keeps the previous RevenueConfigId.
                if (value != null)
                {
                    _revenueConfigId = value.Id;
                }
                RaisePropertyChanged("RevenueConfigMOD");
            }
        }

        public int? PaymentBrand
        {
            get { return _paymentBrand; }
            // No change notification is raised for this property.
            set
            {
                _paymentBrand = value;
            }
        }

        [Required]
        [CustomValidation(typeof(ValidationHelper),
            nameof(ValidationHelper.IsDateLast15DaysAndThisMonth))]
        public string Date
        {
            get { return _date; }
            set
            {
                _date = value;
                // Empty or blank dates are stored without recomputing, so the installments keep
                // their last dates.
                if (!ValidationHelper.IsEmptyOrVoid(value)) UpdateInstallments();
                RaisePropertyChanged("Date");
            }
        }

        public void ResetInstallments()
        {
            // Resets the date first, then clears the first installment, then sets the count to 1.
            // That last step trims the list and may split the value again from the new date.
            Date = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            Installments.ElementAt(0).Value = decimal.Zero;
            Installments.ElementAt(0).Date = "";
            InstallmentNumber = 1;
        }

        public void UpdateInstallments()
        {
            // With no installments (a number of 0 while it is typed) there is nothing to split.
            if (InstallmentNumber < 1) return;

            // Every installment gets the same rounded share, and the first one takes the cents
            // left over, e.g. 100.00 / 3 gives 33.34, 33.33 and 33.33.
            decimal installmentValue = decimal.Divide(Value, InstallmentNumber);
            installmentValue = decimal.Round(installmentValue, 2, MidpointRounding.AwayFromZero);

            // A date not in "dd/MM/yyyy HH:mm:ss", as a cleared date field leaves it, keeps the
            // installments as they are until a date is chosen.
            DateTime startDate;
            if (!DateTime.TryParseExact(_date, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out startDate)) return;

            for (int i = 0; i < InstallmentNumber; i++)
            {
                // The InstallmentNumber setter resizes Installments to that count before it calls
                // here.
                Installments[i].Value = installmentValue;
                Installments[i].Date = startDate.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                // Each date is one month after the previous one. AddMonths clamps to the last day
                // of the month, so 31/01 gives 28/02 (29/02 in a leap year) and then 28/03,
                // because the clamped date carries forward.
                startDate = startDate.AddMonths(1);
            }
            Installments[0].Value += Value - installmentValue * InstallmentNumber;
        }

    }
}
