/*
 * Recurrence settings for a payment. Each setter normalizes its value and calls
 * RaisePropertyChanged, which validates the whole model again. Validate(selectedInstallment)
 * checks these rules only when the chosen installment is a recurrence.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    using Helper;
    using Helper.Enums;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Text.RegularExpressions;
    using static Helper.Extensions.StringExtension;

    public class RecurrenceAttributesMOD : ModelBase
    {
        private string _expirationDate;
        private string _service;
        private decimal _recurrenceType;
        private decimal _daysBetweenRecurrences;

        [CustomValidation(typeof(ValidationHelper), "IsRecurrenceExpirationDate")]
        public string ExpirationDate
        {
            get { return _expirationDate; }
            set
            {
                if (value != null)
                {
                    // Mask characters are removed, so "12/2025" is stored as "122025".
                    _expirationDate = Regex.Replace(value, "[-_/]", string.Empty);
                    RaisePropertyChanged("ExpirationDate");
                }
            }
        }

        [Required]
        public string Service
        {
            get { return _service; }
            set
            {
                // A null value is ignored. Required still fails while Service was never set or
                // holds an empty string.
                if (value != null)
                {
                    _service = value;
                    RaisePropertyChanged("Service");
                }
            }
        }

        [CustomValidation(typeof(ValidationHelper), "IsRecurrenceType")]
        public decimal RecurrenceType
        {
            get { return _recurrenceType; }
            set
            {
                _recurrenceType = value;
                RaisePropertyChanged("RecurrenceType");
            }
        }

        [CustomValidation(typeof(ValidationHelper), "ValidDaysBetweenRecurrences")]
        public decimal DaysBetweenRecurrences
        {
            get { return _daysBetweenRecurrences; }
            set
            {
                _daysBetweenRecurrences = value;
                RaisePropertyChanged("DaysBetweenRecurrences");
            }
        }

        public RecurrenceAttributesMOD() : base(ValidationModelEnum.LOGIC)
        {
            // Errors stay hidden until a setter runs while the model has a PropertyChanged
            // subscriber.
            PreventShowErrors = true;
        }

        public void Validate(InstallmentsMOD selectedInstallment)
        {
            // selectedInstallment must not be null, because it is dereferenced here without a
            // check.
            if (selectedInstallment.IsRecurrence)
            {
                Validate();
            }
            else
            {
                // Non-recurrent installments count as valid whatever these fields hold.
                IsValid = true;
            }
        }
    }
}
