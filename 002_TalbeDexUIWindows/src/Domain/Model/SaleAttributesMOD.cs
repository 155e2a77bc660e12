/*
 * Card and client data typed for a sale, checked by view-mode validation attributes. Each setter
 * ignores null, so the field keeps its previous value. Most setters strip separator characters
 * before storing and raising PropertyChanged. Cvv reads back as a CvvEnum code when the card is
 * flagged as having no existing or no readable security code.
 */
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Extensions;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public class SaleAttributesMOD : ModelBase
    {
        private string _cardnumber;

        private string _expirationDate;

        private string _cvv;

        private bool _cvvUnreadable;

        private bool _cvvInexistent;

        private string _lastFour;

        private string _phoneNumber;

        private string _document;

        [CustomValidation(typeof(ValidationHelper), nameof(ValidationHelper.IsCardNumberOrEmpty))]
        public string CardNumber
        {
            get { return _cardnumber; }
            set
            {
                if (value != null)
                {
                    // Spaces, hyphens and underscores are removed, e.g. "1234 5678-90_12" becomes
                    // "123456789012".
                    _cardnumber = Regex.Replace(value.RemoveAllSpaces(), @"[-_]", string.Empty);
                    RaisePropertyChanged("CardNumber");
                }
            }
        }

        [CustomValidation(typeof(ValidationHelper), nameof(ValidationHelper.IsExpirationDateOrEmpty))]
        public string ExpirationDate
        {
            get { return _expirationDate; }
            set
            {
                if (value != null)
                {
                    // Hyphens, underscores and slashes are removed, so "12/27" is stored as
                    // "1227".
                    _expirationDate = Regex.Replace(value, @"[-_/]", string.Empty);
                    RaisePropertyChanged("ExpirationDate");
                }
            }
        }

        [CustomValidation(typeof(ValidationHelper), nameof(ValidationHelper.IsCvvOrEmpty))]
        public string Cvv
        {
            get
            {
                // Inexistent is checked first, so with both flags set the Inexistent code is
                // returned. The typed value stays in _cvv and comes back once both flags are
                // cleared.
                if (CvvInexistent)
                {
                    return ((int)CvvEnum.Inexistent).ToString();
                }
                else if (CvvUnreadable)
                {
                    return ((int)CvvEnum.Unreadable).ToString();
                }
                return _cvv;
            }
            set
            {
                if (value != null)
                {
                    // Spaces are removed everywhere in the value, not only at its ends.
                    _cvv = value.RemoveAllSpaces();
                    RaisePropertyChanged("Cvv");
                }
            }
        }

        public bool CvvUnreadable
        {
            get { return _cvvUnreadable; }
            // Only CvvUnreadable is notified here; no change to Cvv is raised, although its
            // returned value depends on this flag.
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


        [CustomValidation(typeof(ValidationHelper), nameof(ValidationHelper.IsLastFourOrEmpty))]
        public string LastFour
        {
            get { return _lastFour; }
            set
            {
                if (value != null)
                {
                    // Stored as given, without stripping any characters.
                    _lastFour = value;
                    RaisePropertyChanged("LastFour");
                }
            }
        }

        [CustomValidation(typeof(ValidationHelper), nameof(ValidationHelper.IsPhoneNumberOrEmpty))]
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                if (value != null)
                {
                    // Only underscores are removed; spaces, hyphens and brackets stay.
                    _phoneNumber = Regex.Replace(value, @"[_]", string.Empty);
                    RaisePropertyChanged("PhoneNumber");
                }
            }
        }

        [CustomValidation(typeof(ValidationHelper), nameof(ValidationHelper.IsDocumentOrEmpty))]
        public string Document
        {
            get { return _document; }
            set
            {
                if (value != null)
                {
                    // Hyphens, dots, underscores and slashes are removed, e.g. "12.345/67-8"
                    // becomes "12345678".
                    _document = Regex.Replace(value, @"[-._/]", string.Empty);
                    RaisePropertyChanged("Document");
                }
            }
        }

        public SaleAttributesMOD() : base(ValidationModelEnum.VIEW)
        {

        }

        public SaleAttributesMOD(NewTransactionMOD newTransactionMOD) : base(ValidationModelEnum.VIEW)
        {
            // Only the client document is copied, and it passes through the Document setter so its
            // separators are stripped.
            Document = newTransactionMOD.ClientDocument;
        }

    }
}
