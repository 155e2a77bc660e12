/*
 * Drives the receipt dialogs shown after a sale: the user picks print or send, and for sending
 * picks email or SMS, types an address or number, and the receipt is printed locally or sent
 * through IReceiptREP. Each handler first hides the current MahApps dialog for _context, then
 * opens the next one, either through DialogCoordinator or by sending a CustomDialogMessage over
 * the messenger. Entering an email or phone uses a handshake on _monitor: ShowEmailDialogAsync and
 * ShowPhoneDialogAsync wait on a background task, and the send or cancel handler stores the
 * outcome in _sendReceipt and then calls Notify. Outcomes are shown to the user as bottom flyout
 * notifications.
 */
using TalbeDex.Integrator.Core.Helper;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.I18n;
using TalbeDex.UI.Windows.Helper.Printer;
using TalbeDex.UI.Windows.View.Modules.Sale;
using TalbeDex.UI.Windows.View.Modules.Sale.Steps;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls.Dialogs;
using CommonServiceLocator;
using System;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Sale
{
    /// <summary>
    /// View model behind the print and send receipt dialogs, built through the static Create
    /// overloads so that each sale gets a fresh instance.
    /// </summary>
    public class VoucherDialogsVM : ViewModelBase
    {
        /// <summary>
        /// Outcome of the email or phone dialog: true when a value was accepted, false on cancel;
        /// read by the waiting task after _monitor is released.
        /// </summary>
        bool _sendReceipt;
        bool _canContinue = true;

        /// <summary>
        /// Shared by all instances of this view model.
        /// </summary>
        IPrintHelper _printHelper;
        IReceiptREP _receiptREP;
        IMonitor _monitor;
        /// <summary>
        /// Dialog context passed to every DialogCoordinator call; hiding and showing dialogs only
        /// affects the window tied to this object.
        /// </summary>
        object _context;
        /// <summary>
        /// Chooses how OnPrintVoucherClick prints: a generated PDF when true, the stored receipt
        /// text otherwise.
        /// </summary>
        bool _isEcommerce;
        string _transactionNumber;
        TransactionDataDTO _transactionData;
        /// <summary>
        /// Email confirmed by OnEmailSendSelected; EmailMOD.Email is cleared once the value is
        /// copied here.
        /// </summary>
        string _email;
        EmailMOD _emailMOD;
        string _phone;
        PhoneMOD _phoneMOD;
        bool _isBusy;

        public ICommand SendCommand { get; private set; }
        public ICommand PrintCommand { get; private set; }
        public ICommand EmailSendCommand { get; private set; }
        public ICommand SmsSendCommand { get; private set; }
        public ICommand CancelDialogCommand { get; private set; }
        public ICommand SendReceiptCancelCommand { get; private set; }
        public ICommand SendReceiptByEmailCommand { get; private set; }
        public ICommand SendReceiptBySmsCommand { get; private set; }
        public ICommand CancelSelectActionDialogCommand { get; private set; }
        public ICommand CancelEmailOrSmsDialogCommand { get; private set; }
        public EmailMOD EmailMOD
        {
            get
            {
                if (_emailMOD == null)
                {
                    _emailMOD = new EmailMOD();
                }

                return _emailMOD;
            }

            set
            {
                _emailMOD = value;
            }
        }

        public PhoneMOD PhoneMOD
        {
            get
            {
                if (_phoneMOD == null)
                {
                    _phoneMOD = new PhoneMOD();
                }

                return _phoneMOD;
            }

            set
            {
                _phoneMOD = value;
            }
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }

            set
            {
                _isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        public bool CanContinue
        {
            get
            {
                return _canContinue;
            }

            set
            {
                _canContinue = value;
                RaisePropertyChanged("CanContinue");
            }
        }

        /// <summary>
        /// SimpleIoc's GetInstanceWithoutCaching builds a new instance each call, so state from one
        /// sale's dialogs is not carried into the next.
        /// </summary>
        public static VoucherDialogsVM Create(TransactionDataDTO transactionData, bool isEcommerce, object context)
        {
            var vm = SimpleIoc.Default.GetInstanceWithoutCaching<VoucherDialogsVM>();
            vm.Initialize(transactionData, isEcommerce, context);
            return vm;
        }

        /// <summary>
        /// Only the TransactionDataDTO overload sets _transactionData and _isEcommerce; this
        /// overload leaves them at their defaults and prefills no email.
        /// </summary>
        public static VoucherDialogsVM Create(string transactionNumber, object context)
        {
            var vm = SimpleIoc.Default.GetInstanceWithoutCaching<VoucherDialogsVM>();
            vm.Initialize(transactionNumber, context);
            return vm;
        }

        public VoucherDialogsVM(IReceiptREP receiptREP, IPrintHelper printHelper)
        {
            _receiptREP = receiptREP;
            _printHelper = printHelper;

            SendCommand = new Command(OnSendVoucherClick);
            PrintCommand = new Command(OnPrintVoucherClick);
            SendReceiptByEmailCommand = new Command(OnSendReceiptByEmailClick);
            SendReceiptBySmsCommand = new Command(OnSendReceiptBySmsClick);
            EmailSendCommand = new Command(OnEmailSendSelected);
            SmsSendCommand = new Command(OnSmsSendSelected);
            CancelDialogCommand = new Command(OnCancelSelected);
            CancelSelectActionDialogCommand = new Command(OnCancelSelectActionClick);
            CancelEmailOrSmsDialogCommand = new Command(OnCancelEmailOrSmsSelected);
            // The monitor is created per instance, so a Wait here only pairs with Notify calls
            // from this same view model.
            _monitor = new MonitorHelper(this);
        }

        /// <summary>
        /// Resolved from the service locator on each access rather than injected.
        /// </summary>
        public IDialogCoordinator DialogCoordinator { get { return ServiceLocator.Current.GetInstance<IDialogCoordinator>(); } }

        private void Initialize(string transactionNumber, object context)
        {
            _context = context;
            _transactionNumber = transactionNumber;
            EmailMOD.Email = null;
        }

        private void Initialize(TransactionDataDTO transactionData, bool isEcommerce, object context)
        {
            _context = context;
            _isEcommerce = isEcommerce;
            _transactionData = transactionData;
            _transactionNumber = transactionData.TransactionNumber;
            // Prefills the email dialog with the client's email from the sale.
            EmailMOD.Email = transactionData.ClientEmail;
        }

        /// <summary>
        /// The select-action dialog must be hidden before the email-or-SMS choice is shown, since
        /// closing uses whichever dialog is current for _context.
        /// </summary>
        public async void OnSendVoucherClick()
        {
            await CloseSelectActionDialogAsync();
            ShowEmailOrSmsDialogAsync();
        }

        public async void OnPrintVoucherClick()
        {
            await CloseSelectActionDialogAsync();
            if (_isEcommerce)
            {
                PrintEcommerceReceipt();
            }
            else
            {
                ReprintReceipt();
            }
        }

        public void ReprintReceipt()
        {
            // Prints the stored receipt under a name built from StringFormats.ReceiptNameFormat
            // and the transaction number; the success flyout appears only when Print returns true.
            if (_printHelper.Print(string.Format(StringFormats.ReceiptNameFormat, _transactionData.TransactionNumber), _transactionData.TransactionReceipt))
            {
                MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_BOTTOM_FLYOUT, TranslationHelper.GetUIString(MessagesEnum.ReprintSuccess)));
            }
        }

        public void ShowEmailOrSmsDialogAsync()
        {
            var customDialog = new EmailOrSmsDialog(this);
            // Not awaited, so this method returns while the dialog is still opening.
            DialogCoordinator.ShowMetroDialogAsync(_context, customDialog);
        }

        public async void OnSendReceiptByEmailClick()
        {
            await CloseEmailOrSmsDialogAsync();

            // Blocks without holding the UI thread until OnEmailSendSelected or OnCancelSelected
            // releases the monitor; false means the user cancelled and nothing is sent.
            var hasDialogResult = await ShowEmailDialogAsync();
            if (!hasDialogResult)
            {
                return;
            }

            var emailResult = await _receiptREP.SendReceiptByEmail(_transactionNumber, _email);
            if (emailResult.Error != null)
            {
                // The error flyout fills the translated template with the email and the translated
                // error message from the repository result.
                MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_BOTTOM_FLYOUT, String.Format(TranslationHelper.GetUIString(MessagesEnum.SendReceiptEmailError), _email, TranslationHelper.GetUIString(emailResult.Error.Message))));
                return;
            }

            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_BOTTOM_FLYOUT, String.Format(TranslationHelper.GetUIString(MessagesEnum.SendReceiptEmailSuccess), _email)));
        }

        public async void OnSendReceiptBySmsClick()
        {
            await CloseEmailOrSmsDialogAsync();

            var hasDialogResult = await ShowPhoneDialogAsync();
            if (!hasDialogResult)
            {
                return;
            }

            // Removes spaces, parentheses and hyphens from the typed phone, then prefixes "55";
            // for example "(11) 9876-5432" becomes "551198765432".
            var smsResult = await _receiptREP.SendReceiptBySms(_transactionNumber, $"55{Regex.Replace(_phone, "[ ()-]", string.Empty)}");
            if (smsResult.Error != null)
            {
                MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_BOTTOM_FLYOUT, String.Format(TranslationHelper.GetUIString(MessagesEnum.SendReceiptSmsError), _phone, TranslationHelper.GetUIString(smsResult.Error.Message))));
                return;
            }

            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_BOTTOM_FLYOUT, String.Format(TranslationHelper.GetUIString(MessagesEnum.SendReceiptSmsSuccess), _phone)));
        }

        /// <summary>
        /// Opens the email entry dialog through the messenger and returns a task that finishes only
        /// after another handler calls _monitor.Notify, yielding the _sendReceipt value stored
        /// before that call.
        /// </summary>
        public Task<bool> ShowEmailDialogAsync()
        {
            var customDialog = new AwaitingEmailDialog(this);
            MessengerInstance.Send<CustomDialogMessage<BaseMetroDialog>>(new CustomDialogMessage<BaseMetroDialog>(customDialog, null, this));
            return Task.Run<bool>(() =>
            {
                // Runs on a thread-pool thread so that waiting for the user's input does not
                // freeze the UI.
                _monitor.Wait();
                return _sendReceipt;
            });
        }

        public Task<bool> ShowPhoneDialogAsync()
        {
            var customDialog = new AwaitingPhoneDialog(this);
            MessengerInstance.Send<CustomDialogMessage<BaseMetroDialog>>(new CustomDialogMessage<BaseMetroDialog>(customDialog, null, this));
            return Task.Run<bool>(() =>
            {
                _monitor.Wait();
                return _sendReceipt;
            });
        }

        public async void OnEmailSendSelected()
        {
            // On an invalid email the handler returns, so the dialog stays open and the waiting
            // task is not released.
            if (ValidationHelper.IsEmail(EmailMOD.Email) != System.ComponentModel.DataAnnotations.ValidationResult.Success)
            {
                return;
            }

            _email = EmailMOD.Email;
            EmailMOD.Email = string.Empty;

            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_DIALOG, null));
            // Must be set before Notify, because the released task returns _sendReceipt right
            // away.
            _sendReceipt = true;
            await Task.Run(() =>
            {
                _monitor.Notify();
            });
        }

        public async void OnSmsSendSelected()
        {
            // On an invalid phone number the dialog stays open and the waiting task keeps waiting.
            if (ValidationHelper.IsPhoneNumber(PhoneMOD.Phone) != System.ComponentModel.DataAnnotations.ValidationResult.Success)
            {
                return;
            }

            // The unformatted input is kept for the flyout messages; only the copy sent to the
            // repository is stripped and prefixed.
            _phone = PhoneMOD.Phone;
            PhoneMOD.Phone = string.Empty;

            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_DIALOG, null));
            _sendReceipt = true;
            await Task.Run(() =>
            {
                _monitor.Notify();
            });
        }

        /// <summary>
        /// Builds a PDF from the transaction number and client name, then hands its path to the
        /// print helper.
        /// </summary>
        public async void PrintEcommerceReceipt()
        {
            var pdfPath = await DocumentHelper.generateEcommerceReceiptPdf(_transactionData.TransactionNumber, _transactionData.ClientName);
            _printHelper.PrintPdfDocument(pdfPath);
        }

        /// <summary>
        /// Shared cancel for the email and phone dialogs: closes the dialog and releases the
        /// waiting task with false, which ends the send flow without a request.
        /// </summary>
        public async void OnCancelSelected()
        {
            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_DIALOG, null));
            _sendReceipt = false;
            await Task.Run(() =>
            {
                _monitor.Notify();
            });
        }

        /// <summary>
        /// Hides whatever dialog is current for _context, whichever one that is.
        /// </summary>
        public async Task CloseSelectActionDialogAsync()
        {
            var currentDialog = await DialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(_context);
            await DialogCoordinator.HideMetroDialogAsync(_context, currentDialog);
        }

        /// <summary>
        /// Same steps as CloseSelectActionDialogAsync; the separate name marks which dialog the
        /// caller expects to be open.
        /// </summary>
        public async Task CloseEmailOrSmsDialogAsync()
        {
            var currentDialog = await DialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(_context);
            await DialogCoordinator.HideMetroDialogAsync(_context, currentDialog);
        }

        public async void OnCancelSelectActionClick()
        {
            await CloseSelectActionDialogAsync();
        }

        public async void OnCancelEmailOrSmsSelected()
        {
            await CloseEmailOrSmsDialogAsync();
        }
    }
}
