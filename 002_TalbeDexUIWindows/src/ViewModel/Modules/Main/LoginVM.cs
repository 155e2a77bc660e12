/*
 * Drives the login screen. The constructor pre-fills the user name from the last successful login
 * and hides validation messages until the first attempt. Authenticate stamps the credentials with
 * the machine's MAC address and name, then validates them and calls the user repository. On
 * failure it shows a translated error and sends a LOGIN_ERROR message. On success it stores the
 * session data in the shared properties helper before sending LOGIN, so listeners can read that
 * data when the message arrives.
 */
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Extensions;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using System;


namespace TalbeDex.UI.Windows.ViewModel.Modules.Main
{
    public sealed class LoginVM : ViewModelBase
    {
        private readonly IUserREP _userRepository;
        private readonly IPropertiesHelper _propertiesHelper;
        private CredentialsMOD _credentials;
        private string _error;
        /// <summary>
        /// Moves from "Normal" to "Busy" during the request and to "Error" on failure; success
        /// leaves it to listeners of the LOGIN message.
        /// </summary>
        private string _viewState = "Normal";

        public LoginVM(IUserREP userRepository, IPropertiesHelper propertiesHelper)
        {
            this._userRepository = userRepository;
            this._propertiesHelper = propertiesHelper;
            // Reading Credentials here runs the lazy getter, so the object already exists before
            // its flags and user name are set.
            Credentials.PreventShowErrors = true;
            LoginCommand = new Command(Authenticate);
            // Only a non-empty stored login overrides the empty user name of a fresh credentials
            // object.
            if (!String.IsNullOrEmpty(_propertiesHelper.LastLogin))
                Credentials.UserName = _propertiesHelper.LastLogin;


        }

        public string ViewState
        {
            get { return _viewState; }
            set
            {
                if (value != _viewState)
                {
                    _viewState = value;
                    this.RaisePropertyChanged("ViewState");
                }
            }
        }

        public CredentialsMOD Credentials
        {
            // Created on first read, so bindings and the constructor never see null unless null is
            // assigned through the setter.
            get
            {
                if (this._credentials == null)
                {
                    this._credentials = new CredentialsMOD();
                }
                return this._credentials;
            }
            // Replacing the object raises no change notification, so bound fields keep showing the
            // old instance.
            set { this._credentials = value; }
        }

        public string Error
        {
            get { return _error; }
            set
            {
                _error = value;
                this.RaisePropertyChanged("Error");
            }
        }

        public ICommand LoginCommand { get; set; }

        public async void Authenticate()
        {
            Credentials.MacAdress = SystemHelper.GetMacAddress();
            Credentials.PcName = Environment.MachineName.RemoveDiacritics();
            // Errors are enabled just before Validate, so the first click shows any field messages
            // the constructor suppressed.
            Credentials.PreventShowErrors = false;

            // Invalid input returns before ViewState changes, leaving the screen interactive.
            if (!Credentials.Validate()) return;
            ViewState = "Busy";

            RequestResponse<SettingsMOD> response = await this._userRepository.AuthenticateAsync(Credentials);

            if (response.Error != null)
            {
                ViewState = "Error";
                // The repository's message is used as a translation key for the text shown on the
                // login screen.
                Error = TranslationHelper.GetUIString(response.Error.Message);
                MessengerInstance.Send(new GalaSoft.MvvmLight.Messaging.NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.LOGIN_ERROR, null));
                return;
            }

            // The typed user name is saved as LastLogin, while UserName takes the server's value,
            // which the next line compares.
            _propertiesHelper.LastLogin = Credentials.UserName;
            _propertiesHelper.UserName = response.Response.UserName;
            _propertiesHelper.Token = response.Response.Token;
            _propertiesHelper.Functions = response.Response.FunctionList;
            _propertiesHelper.MerchantName = response.Response.MerchantName;

            // Case-insensitive, so a user "ana" with merchant "ANA" ends with an empty merchant
            // name.
            if (_propertiesHelper.UserName.Equals(_propertiesHelper.MerchantName, StringComparison.OrdinalIgnoreCase)) _propertiesHelper.MerchantName = "";

            _propertiesHelper.TreasureEnabled = response.Response.TreasureEnabled;
            _propertiesHelper.HasCatalog = response.Response.HasCatalog;
            _propertiesHelper.PersonType = response.Response.PersonType;
            _propertiesHelper.TerminalId = response.Response.TerminalId;

            // Sent only after every property above is set.
            MessengerInstance.Send(new GalaSoft.MvvmLight.Messaging.NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.LOGIN, null));
        }
    }
}
