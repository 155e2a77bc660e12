/*
 * Card data for an e-commerce payment, with nested recurrence settings. Each setter normalizes its
 * input and calls RaisePropertyChanged, which re-runs Validate over every property before
 * notifying. Most setters ignore null, so a binding cannot reset those fields to null.
 * Validate(paymentBrand) applies the attribute rules only to e-commerce brands.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    using Helper;
    using Helper.Enums;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Text.RegularExpressions;
    using static Helper.Extensions.StringExtension;

    public class EcommerceAttributesMOD : ModelBase
    {
        private string _cvv;
        private bool _cvvUnreadable = false;
        private bool _cvvInexistent = false;

        private string _cardnumber;
        private string _cardExpirationDate;
        private string _cardName;

        private RecurrenceAttributesMOD _recurrenceAttributesMOD;

        [CustomValidation(typeof(ValidationHelper), "IsCvvOrEmpty")]
        public string Cvv
        {
            get { return _cvv; }
            set
            {
                if (value != null)
                {
                    // Null is skipped, so the stored CVV keeps its previous value rather than
                    // becoming null.
                    _cvv = value.RemoveAllSpaces();
                    RaisePropertyChanged("Cvv");
                }
            }
        }

        public bool CvvUnreadable
        {
            get { return _cvvUnreadable; }
            set
            {
                _cvvUnreadable = value;
                RaisePropertyChanged("CvvUnreadable");
            }
        }

        public bool CvvInexistent
        {
            get { return _cvvInexistent; }
            set
            {
                _cvvInexistent = value;
                RaisePropertyChanged("CvvInexistent");
            }
        }

        [CustomValidation(typeof(ValidationHelper), "IsCardNumber")]
        public string CardNumber
        {
            get { return _cardnumber; }
            set
            {
                if (value != null)
                {
                    // After the spaces are removed, the regex drops every '-' and '_', so
                    // "4111-1111_" is stored as "41111111".
                    _cardnumber = Regex.Replace(value.RemoveAllSpaces(), "[-_]", string.Empty);
                    RaisePropertyChanged("CardNumber");
                }
            }
        }

        [CustomValidation(typeof(ValidationHelper), "IsExpirationDate")]
        public string CardExpirationDate
        {
            get { return _cardExpirationDate; }
            set
            {
                if (value != null)
                {
                    // Slashes, dashes and mask underscores are stripped, so "12/25" becomes "1225"
                    // and an untouched mask "__/__" becomes an empty string.
                    _cardExpirationDate = Regex.Replace(value, "[-_/]", string.Empty);
                    RaisePropertyChanged("CardExpirationDate");
                }
            }
        }

        [CustomValidation(typeof(ValidationHelper), "IsNamePerson")]
        public string CardName
        {
            get { return _cardName; }
            set
            {
                if (value != null)
                {
                    _cardName = value;
                    RaisePropertyChanged("CardName");
                }
            }
        }

        public RecurrenceAttributesMOD RecurrenceAttributesMOD
        {
            get { return _recurrenceAttributesMOD; }
            set {
                if (value != null)
                {
                    _recurrenceAttributesMOD = value;
                    RaisePropertyChanged("RecurrenceAttributesMOD");
                }
            }
        }

        public EcommerceAttributesMOD() : base(ValidationModelEnum.LOGIC)
        {
            // Errors stay hidden until a setter runs while PropertyChanged has a subscriber,
            // because RaisePropertyChanged clears this flag at that point.
            PreventShowErrors = true;
            // Going through the property setter also triggers a full Validate of this model during
            // construction.
            RecurrenceAttributesMOD = new RecurrenceAttributesMOD();
        }

        public void Validate(PaymentBrandInstallmentsMOD paymentBrand)
        {
            // A null brand takes the same branch as a non-e-commerce brand.
            if (paymentBrand != null && paymentBrand.IsEcommerce)
            {
                Validate();
            }
            else
            {
                // For any other brand the card fields are not checked, so empty card data does not
                // make the model invalid.
                IsValid = true;
            }
        }
    }
}
