/*
 * Runs the dialog flow of one card sale. It opens the transaction on the server, asks for client
 * data when the sale is risky, hands the sale to the payment integrator on a pool thread, closes
 * it on the server, then opens an approved or disapproved page. While the integrator runs, each
 * state it reports reaches OnStateChanged, which picks the dialog to show. The dialog commands
 * answer with Notify calls and set IsBusy until the next state arrives. The risky, email and SMS
 * prompts each block a pool thread on one shared monitor and read the answer from _dialogResponse
 * or _sendReceipt, and the sale is written to an offline buffer before the pre-approve and close
 * server calls.
 */
using TalbeDex.Integrator;
using TalbeDex.Integrator.Core.Data;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Extensions;
using TalbeDex.UI.Windows.Helper.I18n;
using TalbeDex.UI.Windows.Helper.Messages;
using TalbeDex.UI.Windows.Helper.Printer;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.View.Modules.Sale.Steps;
using TalbeDex.UI.Windows.ViewModel.Helpers;
using TalbeDex.UI.Windows.ViewModel.Integrator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using log4net;
using MahApps.Metro.Controls.Dialogs;
using CommonServiceLocator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using TransactionData = TalbeDex.Integrator.Core.Data.TransactionData;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Sale
{
    /// <summary>
    /// Create makes one instance per sale; the integrator reaches it through OnStateChanged, which
    /// is passed as the Reporter callback in PerformTransaction.
    /// </summary>
    public sealed class SaleDialogsVM : ViewModelBase, IIntegratorStateListener
    {
        #region Fields
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly ITransactionREP _transactionREP;
        private readonly IReceiptREP _receiptREP;
        private readonly IPrintHelper _printHelper;
        private readonly INavigationService _navigationService;
        private readonly IPropertiesHelper _propertiesHelper;
        private readonly IIntegrator _integrator;
        private readonly IOfflineBuffer _offlineBuffer;
        /// <summary>
        /// The risky, email and SMS prompts all share this monitor: a pool thread waits on it while
        /// a command handler calls Notify, and the answer travels through the two bool fields
        /// below.
        /// </summary>
        private TalbeDex.Integrator.Core.Helper.IMonitor _monitor;
        /// <summary>
        /// Answer to the risky-sale prompt, written by its send or cancel handler before Notify so
        /// the waiting task reads it after Wait returns.
        /// </summary>
        private bool _dialogResponse;
        /// <summary>
        /// True once an email or phone number is submitted, false after Back, so
        /// ShowEmailDialogAsync and ShowSmsDialogAsync tell a send from a return to the method
        /// choice.
        /// </summary>
        private bool _sendReceipt;
        private SaleAttributesMOD _saleAttributesMOD;
        private bool _isBusy;
        private bool _isCancelable;
        /// <summary>
        /// The submitted address, copied here before the bound input is cleared; it is used for the
        /// send call and the flyout text.
        /// </summary>
        private string _email;
        private string _phone;
        private EmailMOD _emailMOD;
        private PhoneMOD _phoneMOD;
        /// <summary>
        /// Holds a translation key, not display text; InsertCardText translates it on every read.
        /// </summary>
        private string _insertCardText;
        public bool _mustResetTlsToken;
        #endregion

        #region Constructors
        /// <summary>
        /// Binds every dialog command to its handler; the monitor is built with this instance for
        /// the blocking prompts.
        /// </summary>
        public SaleDialogsVM(ITransactionREP transactionREP, IReceiptREP receiptREP, IPrintHelper printHelper, INavigationService navigationService, IPropertiesHelper propertiesHelper, IIntegrator integrator, IOfflineBuffer offlineBuffer)
        {
            _receiptREP = receiptREP;
            _transactionREP = transactionREP;
            _printHelper = printHelper;
            _navigationService = navigationService;
            _propertiesHelper = propertiesHelper;
            _integrator = integrator;
            _offlineBuffer = offlineBuffer;

            CardCommand = new Command(OnCardSelect);
            TypedCommand = new Command(OnTypedSelect);
            InserCardCancelCommand = new Command(OnInserCardCancelCommand);
            CardNumberSendCommand = new Command(OnCardNumberSendSelected);
            CardNumberCancelCommand = new Command(OnCardNumberCancelSelected);
            ExpirationDateSendCommand = new Command(OnExpirationDateSendSelected);
            ExpirationDateCancelCommand = new Command(OnExpirationDateCancelSelected);
            CvvSendCommand = new Command(OnCvvSendSelected);
            CvvCancelCommand = new Command(OnCvvCancelSelected);
            LastFourSendCommand = new Command(OnLastFourSendSelected);
            LastFourCancelCommand = new Command(OnLastFourCancelSelected);
            ConfirmCancelNoCommand = new Command(OnConfirmCancelNoSelected);
            ConfirmCancelYesCommand = new Command(OnConfirmCancelYesSelected);
            ConfirmCancelTypeCommand = new Command(OnConfirmCancelTypeSelected);
            ErrorOkCommand = new Command(OnErrorOkSelected);
            ConfirmYesCommand = new Command(OnConfirmYesSelected);
            ConfirmNoCommand = new Command(OnConfirmNoSelected);
            RiskyTransactionSendCommand = new Command(OnRiskyTransactionSendSelected);
            RiskyTransactionCancelCommand = new Command(OnRiskyTransactionCancelSelected);
            PrintReceiptCommand = new Command(OnPrintSelected);
            SendReceiptByEmailCommand = new Command(SendReceiptByEmail);
            EmailSendCommand = new Command(OnEmailSendSelected);
            SendReceiptBySmsCommand = new Command(SendReceiptBySms);
            SmsSendCommand = new Command(OnSmsSendSelected);
            BackDialogCommand = new Command(OnBackSelected);

            _monitor = new MonitorHelper(this);
        }

        /// <summary>
        /// GetInstanceWithoutCaching gives each sale its own instance and fresh DTOs, and
        /// Initialize is private, so this is the only path that fills them before
        /// PerformTransaction.
        /// </summary>
        public static SaleDialogsVM Create(NewTransactionMOD newTransactionMOD)
        {
            var viewModel = SimpleIoc.Default.GetInstanceWithoutCaching<SaleDialogsVM>();
            viewModel.Initialize(newTransactionMOD);
            return viewModel;
        }

        public ICommand CardCommand { get; private set; }
        public ICommand TypedCommand { get; private set; }
        public ICommand InserCardCancelCommand { get; private set; }
        public ICommand CardNumberSendCommand { get; private set; }
        public ICommand CardNumberCancelCommand { get; private set; }
        public ICommand ExpirationDateSendCommand { get; private set; }
        public ICommand ExpirationDateCancelCommand { get; private set; }
        public ICommand CvvSendCommand { get; private set; }
        public ICommand CvvCancelCommand { get; private set; }
        public ICommand LastFourSendCommand { get; private set; }
        public ICommand LastFourCancelCommand { get; private set; }
        public ICommand ConfirmCancelNoCommand { get; private set; }
        public ICommand ConfirmCancelYesCommand { get; private set; }
        public ICommand ConfirmCancelTypeCommand { get; private set; }
        public ICommand ErrorOkCommand { get; private set; }
        public ICommand ConfirmYesCommand { get; private set; }
        public ICommand ConfirmNoCommand { get; private set; }
        public ICommand RiskyTransactionSendCommand { get; private set; }
        public ICommand RiskyTransactionCancelCommand { get; private set; }
        public ICommand PrintReceiptCommand { get; private set; }
        public ICommand SendReceiptByEmailCommand { get; private set; }
        public ICommand EmailSendCommand { get; private set; }
        public ICommand SendReceiptBySmsCommand { get; private set; }
        public ICommand SmsSendCommand { get; private set; }
        public ICommand BackDialogCommand { get; private set; }

        private ReceiptTransactionDataDTO ReceiptData { get; set; }
        private CloseTransactionDTO CloseTransactionData { get; set; }
        private TransactionBufferDataDTO TransactionBufferData { get; set; }
        private TransactionDataDTO TransactionData { get; set; }

        public SaleAttributesMOD SaleAttributesMOD
        {
            get => _saleAttributesMOD;
            set => _saleAttributesMOD = value;
        }

        /// <summary>
        /// Commands set this to true just before they answer the integrator, and OnStateChanged
        /// clears it when the next state arrives.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        public bool IsCancelable
        {
            get { return _isCancelable; }
            private set { }
        }

        /// <summary>
        /// Set just before an ErrorDialog or AwaitingConfirmationDialog is built; it raises no
        /// change notification, so it must be set before the dialog reads it.
        /// </summary>
        public string ErrorMessage { get; set; }

        public EmailMOD EmailMOD
        {
            // Created on first read, so bindings never see null.
            get => _emailMOD ?? (_emailMOD = new EmailMOD());
            set => _emailMOD = value;
        }

        public PhoneMOD PhoneMOD
        {
            get => _phoneMOD ?? (_phoneMOD = new PhoneMOD());
            set => _phoneMOD = value;
        }

        public string InsertCardText
        {
            // Translated on each read, so the text follows the key that OnStateChanged set for
            // InsertCard or InsertOrTapCard.
            get => TranslationHelper.GetUIString(_insertCardText);
            set => _insertCardText = value;
        }
        /// <summary>
        /// Resolved from the service locator on each access.
        /// </summary>
        public IDialogCoordinator DialogCoordinator => ServiceLocator.Current.GetInstance<IDialogCoordinator>();

        /// <summary>
        /// Order matters: TransactionData must be filled before TransactionBufferData.Update copies
        /// from it.
        /// </summary>
        private void Initialize(NewTransactionMOD newTransactionMOD)
        {
            TransactionData = new TransactionDataDTO();
            TransactionData.Update(newTransactionMOD);

            CloseTransactionData = new CloseTransactionDTO();
            TransactionBufferData = new TransactionBufferDataDTO();
            TransactionBufferData.Update(TransactionData);
            ReceiptData = new ReceiptTransactionDataDTO();

            SaleAttributesMOD = new SaleAttributesMOD(newTransactionMOD);
        }
        #endregion

        #region Transaction Steps
        /// <summary>
        /// retry is 500 / 50 = 10 and the loop runs while retryCount++ &lt; 10, so it polls up to
        /// 11 times at 50 ms intervals (about 550 ms). It stops early once a dialog of type TDialog
        /// is current; on timeout it returns without error.
        /// </summary>
        private async Task AwaitShowDialog<TDialog>(object context) where TDialog : BaseMetroDialog
        {
            var maxRetryValue = 500;
            var timeAwait = 50;

            var retry = maxRetryValue / timeAwait;
            var retryCount = 0;
            do
            {
                await Task.Delay(timeAwait);
                var isCurrentDialog = await DialogCoordinator.GetCurrentDialogAsync<TDialog>(context);

                if (isCurrentDialog != null)
                    break;

            } while (retryCount++ < retry);
        }

        public async Task PerformTransaction(object context)
        {
            try
            {
                // The connecting dialog goes out first, and the transaction begin is announced;
                // the finally block always sends the matching EndTransactionMessage, even on the
                // early return for a refused risky sale.
                MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(new ConnectingDialog(this)));
                MessengerInstance.Send(new BeginTransactionMessage { TransactionData = TransactionData });

                // Waits until a dialog is shown on context, so the server round trip starts with
                // the connecting dialog already visible.
                await DialogHelper.AwaitShowDialog<BaseMetroDialog>(context);

                var response = await _transactionREP.OpenTransactionAsync(new OpenTransactionDTO(TransactionData));

                // The open response is merged into TransactionData before IsRisky and the fields
                // copied below are read.
                TransactionData.Update(response.Response);

                if (TransactionData.IsRisky)
                {
                    // Blocks until the risky dialog is answered; on refusal the method returns
                    // here, and the cancel handler has already closed the dialog.
                    var onRiskTransaction = await ShowRiskyDialogAsync();

                    if (!onRiskTransaction)
                        return;
                }

                // Inside this class TransactionData as a type resolves to the integrator's type
                // through the using alias, not to the DTO property. Type "C" maps to Credit and
                // every other value to Debit.
                var integratorTransactionData = new TransactionData
                {
                    Value = TransactionData.InterestValue,
                    Installments = TransactionData.InstallmentsNumber,
                    ReferenceNumber = TransactionData.TransactionNumber,
                    Acquirer = TransactionData.Acquirer,
                    CardNetwork = (CardNetworkEnum)TransactionData.PaymentBrand,
                    CardType = TransactionData.Type == "C" ? CardTypeEnum.Credit : CardTypeEnum.Debit,
                    Sequential = 0,
                    IsMenuSale = false,
                    Date = TransactionData.TransactionDate
                };

                // OnStateChanged is the Reporter's callback.
                var reporter = new Reporter(OnStateChanged);

                IntegratorResult result;
                log.Info(">>ApproveTransaction");
                // ApproveTransaction runs on a pool thread, so the UI thread stays free for the
                // dialogs that OnStateChanged opens while the card is handled.
                result = await Task.Run(() => _integrator.ApproveTransaction(integratorTransactionData, reporter));
                log.Info("<<ApproveTransaction");

                string closeMessage;

                // Without a gateway message, the result code itself is translated. For a
                // connection error, the translated code gets ": " and the cleaned gateway text
                // appended. In every other case only the cleaned gateway text is used.
                if (string.IsNullOrEmpty(result.GatewayMessage))
                    closeMessage = TranslationHelper.GetUIString(result.Message);
                else if (result.Message.Equals(IntegratorResultEnum.ResultConnectionError.ToString()))
                    closeMessage = TranslationHelper.GetUIString(result.Message) + ": " + result.GatewayMessage.RemoveSpecialChars();
                else
                {
                    // An unexpected error that carries a gateway message clears the stored TLS
                    // token.
                    if (result.Message.Equals(IntegratorResultEnum.ResultUnexpectedError.ToString()))
                        _propertiesHelper.TlsToken = string.Empty;
                    // Gateway text passes through RemoveSpecialChars before it is shown or stored.
                    closeMessage = result.GatewayMessage.RemoveSpecialChars();
                }

                var status = result.Status.ToTransactionStatus(false);

                // The Close entry is buffered before the server close, so a failed close leaves it
                // in the offline buffer.
                TransactionBufferData.Update(result.Transaction, (TransactionBufferStatus)status);
                TransactionBufferData.ReturnMessage = closeMessage;
                _offlineBuffer.SaveOrUpdate(TransactionBufferData, BufferType.Close);

                CloseTransactionData.Update(result.Transaction, status);
                CloseTransactionData.UpdateClientData(TransactionData);
                CloseTransactionData.ReturnMessage = closeMessage;

                log.Info(">>CloseTransactionAsync");
                var closeResponse = await _transactionREP.CloseTransactionAsync(CloseTransactionData);
                log.Info("<<CloseTransactionAsync");

                // The supplier payments from the close response are stored on TransactionData,
                // which the result page receives.
                TransactionData.SupplierPayments = closeResponse.Response.SupplierPayments;
                // Reached only after CloseTransactionAsync completes; if the close throws, the
                // generic catch shows the error and the buffered entry remains.
                _offlineBuffer.Delete(TransactionBufferData.TransactionNumber);

                // The step dialogs are closed before navigating or showing the message box.
                await CloseStepsDialog();

                IsBusy = false;

                if (result.Status == OperationStatusEnum.Success || result.Status == OperationStatusEnum.Failed)
                {
                    var cancellationTokenSource = new CancellationTokenSource();

                    if (result.Status == OperationStatusEnum.Success)
                        _navigationService.NavigateTo<ApprovedSaleVM>(new SaleResultNavigationDTO { TransactionData = TransactionData, CancellationTokenSource = cancellationTokenSource });
                    else
                        _navigationService.NavigateTo<DisapprovedSaleVM>(new SaleResultNavigationDTO { TransactionData = TransactionData, CancellationTokenSource = cancellationTokenSource, ErrorMsg = closeMessage });

                    // Keeps the method, and so EndTransactionMessage, pending for 10 seconds after
                    // the result page opens. If the token is cancelled first, the delay throws
                    // TaskCanceledException, which is ignored below, and finally runs at once.
                    await Task.Delay(10000, cancellationTokenSource.Token);
                }
                else
                {
                    // Any status other than Success or Failed is reported in a message
                    // box instead of a result page.
                    await DialogCoordinator.ShowMessageAsync(context, TranslationHelper.GetUIString(MessagesEnum.Error), TranslationHelper.GetUIString(closeMessage));
                }
            }
            catch (UnauthorizedAccessException e)
            {
                log.Warn(e);
                // Handled apart from other errors: logged as a warning and passed to HttpHelper,
                // with no message box here.
                HttpHelper.HandleUnauthorizedError(e);
            }
            catch (TaskCanceledException)
            {
                // canceled
            }
            catch (Exception exception)
            {
                // Any other failure closes the step dialogs first, then shows the translated
                // exception message.
                await CloseStepsDialog();
                await DialogCoordinator.ShowMessageAsync(context, TranslationHelper.GetUIString(MessagesEnum.Error), TranslationHelper.GetUIString(exception.Message));
            }
            finally
            {
                MessengerInstance.Send(new EndTransactionMessage { TransactionData = TransactionData });
            }
        }

        /// <summary>
        /// Sends the close request, then pauses 500 ms so the closing dialog is out of the way
        /// before callers navigate or show a message box.
        /// </summary>
        private async Task CloseStepsDialog()
        {
            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_DIALOG, null));

            await Task.Delay(500);
        }

        /// <summary>
        /// IsBusy is cleared so the risky dialog takes input. The returned task finishes only when
        /// a risky send or cancel handler calls Notify on the monitor.
        /// </summary>
        private Task<bool> ShowRiskyDialogAsync()
        {
            var dialog = new RiskyTransactionDialog(this);
            IsBusy = false;
            MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(dialog));

            return Task.Run(() =>
            {
                _monitor.Wait();
                return _dialogResponse;
            });
        }

        /// <summary>
        /// Picks one dialog per integrator state. AwaitingPrintConfirmation, TransactionFailed and
        /// any state not listed leave dialog null, so only IsBusy is cleared.
        /// </summary>
        public async void OnStateChanged(IntegratorState state)
        {
            BaseMetroDialog dialog = null;
            switch (state.State)
            {
                case IntegratorStateEnum.Connecting:
                    dialog = new ConnectingDialog(this);
                    break;
                case IntegratorStateEnum.Processing:
                    dialog = new ProcessingDialog(this);
                    break;
                case IntegratorStateEnum.TypedOrCard:
                    // Without typed sale support no choice is offered: a processing dialog is
                    // shown and the card option is answered at once.
                    if (_propertiesHelper.HasTypedSale)
                    {
                        dialog = new TypedOrCardDialog(this);
                    }
                    else
                    {
                        dialog = new ProcessingDialog(this);
                        OnCardSelect();
                    }
                    break;
                case IntegratorStateEnum.AwaitingCardNumber:
                case IntegratorStateEnum.AwaitingCardNumberAllowBack:
                    dialog = new AwaitingCardNumberDialog(this);
                    break;
                case IntegratorStateEnum.AwaitingExpireDate:
                    dialog = new AwaitingExpireDateDialog(this);
                    break;
                case IntegratorStateEnum.AwaitingSecurityCode:
                    dialog = new AwaitingSecurityCodeDialog(this);
                    break;
                case IntegratorStateEnum.InsertCard:
                    // Both insert states share one dialog; only the text key differs.
                    InsertCardText = "InsertCardMessage";
                    dialog = new InsertCardDialog(this);
                    break;
                case IntegratorStateEnum.InsertOrTapCard:
                    InsertCardText = "InsertOrTapCardMessage";
                    dialog = new InsertCardDialog(this);
                    break;
                case IntegratorStateEnum.AwaitingLastFour:
                    dialog = new AwaitingLastFourDialog(this);
                    break;
                case IntegratorStateEnum.AwaitingPassword:
                case IntegratorStateEnum.AwaitingPasswordNonAbortable:
                    dialog = new AwaitingPasswordDialog(this);
                    break;
                case IntegratorStateEnum.OperationSuccess:
                    dialog = new OperationSuccessDialog(this);
                    break;
                case IntegratorStateEnum.RemoveCard:
                    dialog = new RemoveCardDialog(this);
                    break;
                case IntegratorStateEnum.AwaitingAbortOption:
                    dialog = new AwaitingAbortOptionDialog(this);
                    break;
                case IntegratorStateEnum.AwaitingAbortConfirmation:
                    dialog = new AwaitingAbortConfirmationDialog(this);
                    break;
                case IntegratorStateEnum.AwaitingUserConfirmation:
                    // Both confirmation states are expected to be IntegratorResponse
                    // instances; the cast throws otherwise.
                    ErrorMessage = TranslationHelper.GetUIString(((IntegratorResponse)state).Message);
                    // The error dialog's OK answers with a bare Notify().
                    dialog = new ErrorDialog(this);
                    break;
                case IntegratorStateEnum.AwaitingConfirmationOption:
                    ErrorMessage = TranslationHelper.GetUIString(((IntegratorResponse)state).Message);
                    dialog = new AwaitingConfirmationDialog(this);
                    break;
                case IntegratorStateEnum.AwaitingPrintConfirmation:
                    // No dialog is built here; PreApproveTransactionAsync opens the receipt
                    // dialogs itself, and this state only clears IsBusy afterwards.
                    await PreApproveTransactionAsync(state);
                    break;
                case IntegratorStateEnum.TransactionFailed:
                    // nothing to do
                    break;
            }

            IsBusy = false;
            if (dialog != null)
                MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(dialog));
        }

        /// <summary>
        /// Runs when the terminal reports the approved sale. It buffers the sale as
        /// approved for printing, then asks the server for the receipt. The integrator is held
        /// until NotifyConfirmation is called, either false on server error or true after the
        /// receipt is delivered.
        /// </summary>
        private async Task PreApproveTransactionAsync(IntegratorState state)
        {
            log.Info(">>PreApproveTransactionAsync");
            // The sale is buffered as approved under the Print type before the server is asked for
            // the receipt.
            TransactionBufferData.Update(((IntegratorResponse)state).Transaction, TransactionBufferStatus.APROVADA);
            // Same rule as the close message, without the connection-error branch: cleaned gateway
            // text if present, else the translated result code.
            TransactionBufferData.ReturnMessage = string.IsNullOrEmpty(((IntegratorResponse)state).GatewayMessage) ? TranslationHelper.GetUIString(((IntegratorResponse)state).Message) : ((IntegratorResponse)state).GatewayMessage.RemoveSpecialChars();
            _offlineBuffer.SaveOrUpdate(TransactionBufferData, BufferType.Print);

            ReceiptData.Update(((IntegratorResponse)state).Transaction);


            var response = await _transactionREP.PreApproveTransactionAsync(ReceiptData);


            // On a server error the integrator is released with a negative confirmation before
            // logging, and no receipt is sent.
            if (response.Error != null)
            {
                _integrator.NotifyConfirmation(false);
                log.Fatal(response.Error);
                HttpHelper.HandleUnauthorizedError(response.Error);
                return;
            }

            // The receipt is stored before dispatch because OnPrintSelected prints
            // TransactionData.TransactionReceipt.
            TransactionData.TransactionReceipt = response.Response.TransactionReceipt;

            switch (_propertiesHelper.PrinterSettings.ReceiptSendMethod)
            {
                case ReceiptSendMethodEnum.Print:
                    OnPrintSelected();
                    break;
                case ReceiptSendMethodEnum.Email:
                    SendReceiptByEmail();
                    break;
                case ReceiptSendMethodEnum.Sms:
                    SendReceiptBySms();
                    break;
                default:
                    // With no configured method, the user picks one; the print, email and SMS
                    // commands call the same handlers as the cases above.
                    MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(new AwaitingReceiptMethodDialog(this)));
                    break;
            }
            log.Info("<<PreApproveTransactionAsync");
        }
        #endregion

        #region CardVM Methods
        public void OnCardSelect()
        {
            IsBusy = true;
            // 1 and 2 are the integrator's choice codes for the card and typed options of the
            // TypedOrCard prompt.
            _integrator.Notify(1);
        }

        public void OnTypedSelect()
        {
            IsBusy = true;
            _integrator.Notify(2);
        }

        /// <summary>
        /// Unlike the other cancel handlers, this uses AbortTransaction rather than NotifyAbort.
        /// </summary>
        public void OnInserCardCancelCommand()
        {
            IsBusy = true;
            _integrator.AbortTransaction();
        }

        private void OnCardNumberSendSelected()
        {
            // Spaces are removed before validation, so a grouped entry such as "4111 1111 1111
            // 1111" is checked and sent as 16 digits.
            var cardNumber = SaleAttributesMOD.CardNumber.RemoveAllSpaces();

            // Invalid input returns silently: the dialog stays open and IsBusy is unchanged.
            if (ValidationHelper.IsCardNumber(cardNumber) != ValidationResult.Success)
                return;

            IsBusy = true;
            // Only the number is sent here; expiry date and security code come in their own later
            // states.
            _integrator.NotifyCardData(cardNumber, null, null);
        }

        private void OnCardNumberCancelSelected()
        {
            IsBusy = true;
            _integrator.NotifyAbort();
        }

        private void OnExpirationDateSendSelected()
        {
            var expirationDate = SaleAttributesMOD.ExpirationDate;

            // The expiry date is validated and sent as entered, without removing spaces.
            if (ValidationHelper.IsExpirationDate(expirationDate) != ValidationResult.Success)
                return;

            IsBusy = true;
            _integrator.Notify(SaleAttributesMOD.ExpirationDate);
        }

        private void OnExpirationDateCancelSelected()
        {
            IsBusy = true;
            _integrator.NotifyAbort();
        }

        private void OnCvvSendSelected()
        {
            var cvv = SaleAttributesMOD.Cvv.RemoveAllSpaces();

            // Validation is skipped when the code is marked unreadable or nonexistent, so whatever
            // Cvv holds, even empty, is sent.
            if (!SaleAttributesMOD.CvvUnreadable && !SaleAttributesMOD.CvvInexistent && ValidationHelper.IsCvv(cvv) != ValidationResult.Success)
                return;

            IsBusy = true;
            _integrator.Notify(cvv);
        }

        private void OnCvvCancelSelected()
        {
            IsBusy = true;
            _integrator.NotifyAbort();
        }

        private void OnLastFourSendSelected()
        {
            var lastFour = SaleAttributesMOD.LastFour;

            if (ValidationHelper.IsLastFour(lastFour) != ValidationResult.Success)
                return;

            IsBusy = true;
            _integrator.Notify(SaleAttributesMOD.LastFour);
        }

        private void OnLastFourCancelSelected()
        {
            IsBusy = true;
            _integrator.NotifyAbort();
        }

        private void OnConfirmCancelNoSelected()
        {
            IsBusy = true;
            // The three abort answers map to the No, Yes and Type buttons of the abort dialog.
            _integrator.Notify(AbortOptionEnum.No);
        }

        private void OnConfirmCancelYesSelected()
        {
            IsBusy = true;
            _integrator.Notify(AbortOptionEnum.Yes);
        }

        private void OnConfirmCancelTypeSelected()
        {
            IsBusy = true;
            _integrator.Notify(AbortOptionEnum.Type);
        }

        private void OnErrorOkSelected()
        {
            IsBusy = true;
            _integrator.Notify();
        }

        private void OnConfirmYesSelected()
        {
            IsBusy = true;
            _integrator.Notify(ConfirmationEnum.Yes);
        }

        private void OnConfirmNoSelected()
        {
            IsBusy = true;
            _integrator.Notify(ConfirmationEnum.No);
        }

        private async void OnRiskyTransactionCancelSelected()
        {
            // This handler closes the dialog itself, since PerformTransaction returns on refusal
            // without calling CloseStepsDialog.
            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_DIALOG, null));
            _dialogResponse = false;
            // Notify runs on a pool thread and releases the task from ShowRiskyDialogAsync.
            await Task.Run(() => { _monitor.Notify(); });
        }

        private async void OnRiskyTransactionSendSelected()
        {
            var document = SaleAttributesMOD.Document;
            var phone = SaleAttributesMOD.PhoneNumber;

            // Phone and document must both pass; otherwise the dialog stays open and the waiting
            // task stays blocked.
            if (ValidationHelper.IsPhoneNumber(phone) != ValidationResult.Success || ValidationHelper.IsDocument(document) != ValidationResult.Success)
                return;

            IsBusy = true;
            // Stored on TransactionData, which CloseTransactionData.UpdateClientData reads when
            // the sale is closed.
            TransactionData.ClientDocument = document;
            TransactionData.ClientPhone = phone;
            _dialogResponse = true;
            await Task.Run(() => { _monitor.Notify(); });
        }

        #endregion

        #region Receipt functions

        private void OnPrintSelected()
        {
            var dialog = new AwaitingPrintConfirmationDialog(this);
            MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(dialog));

            // The file name comes from ReceiptNameFormat and the transaction number; the
            // confirmation goes out as soon as Print returns.
            _printHelper.Print(string.Format(StringFormats.ReceiptNameFormat, TransactionData.TransactionNumber), TransactionData.TransactionReceipt, null);
            _integrator.NotifyConfirmation(true);
        }

        private async void SendReceiptByEmail()
        {
            // Prefills the prompt with the client's email from the transaction.
            EmailMOD.Email = TransactionData.ClientEmail;

            var result = await ShowEmailDialogAsync();

            // False means Back was chosen: OnBackSelected has reopened the method choice, so no
            // confirmation is sent and the integrator waits for the next method to finish.
            if (!result)
                return;

            // Uses _email, the address copied in OnEmailSendSelected, not the bound field, which
            // was cleared.
            var response = await _receiptREP.SendReceiptByEmail(TransactionData.TransactionNumber, _email);

            if (response.Error != null)
            {
                MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_BOTTOM_FLYOUT, string.Format(TranslationHelper.GetUIString(MessagesEnum.SendReceiptEmailError), _email, TranslationHelper.GetUIString(response.Error.Message))));
            }
            else
            {
                MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_BOTTOM_FLYOUT, string.Format(TranslationHelper.GetUIString(MessagesEnum.SendReceiptEmailSuccess), _email)));
            }
            // Delivery failure only changes the flyout text; the integrator is confirmed either
            // way.
            _integrator.NotifyConfirmation(true);
        }

        private Task<bool> ShowEmailDialogAsync()
        {
            var dialog = new AwaitingEmailDialog(this);
            MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(dialog));

            return Task.Run(() =>
            {
                _monitor.Wait();
                return _sendReceipt;
            });
        }

        /// <summary>
        /// Invalid input returns silently and the waiting task stays blocked; on success the
        /// address is copied before the field is cleared.
        /// </summary>
        public async void OnEmailSendSelected()
        {
            if (ValidationHelper.IsEmail(EmailMOD.Email) != ValidationResult.Success)
                return;

            _email = EmailMOD.Email;
            EmailMOD.Email = string.Empty;
            var processingDialog = new ProcessingDialog(this);
            MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(processingDialog));
            // Set before Notify so ShowEmailDialogAsync returns true.
            _sendReceipt = true;
            await Task.Run(() => _monitor.Notify());
        }

        private async void SendReceiptBySms()
        {
            var result = await ShowSmsDialogAsync();

            if (!result)
                return;

            // Spaces, parentheses and hyphens are removed and "55" is prepended, so "(11)
            // 2345-6789" is sent as "551123456789"; the flyout shows _phone as typed.
            var response = await _receiptREP.SendReceiptBySms(TransactionData.TransactionNumber, "55" + Regex.Replace(_phone, @"[ ()\-]", string.Empty));
            if (response.Error != null)
            {
                MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_BOTTOM_FLYOUT, string.Format(TranslationHelper.GetUIString(MessagesEnum.SendReceiptSmsError), _phone, TranslationHelper.GetUIString(response.Error.Message))));
            }
            else
            {
                MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_BOTTOM_FLYOUT, string.Format(TranslationHelper.GetUIString(MessagesEnum.SendReceiptSmsSuccess), _phone)));
            }
            // As with email, the integrator is confirmed whether or not the SMS was accepted.
            _integrator.NotifyConfirmation(true);
        }

        private Task<bool> ShowSmsDialogAsync()
        {
            var dialog = new AwaitingPhoneDialog(this);
            MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(dialog));

            return Task.Run(() =>
            {
                _monitor.Wait();
                return _sendReceipt;
            });
        }

        /// <summary>
        /// Invalid input returns silently and the waiting task stays blocked; on success the number
        /// is copied before the field is cleared.
        /// </summary>
        public async void OnSmsSendSelected()
        {
            if (ValidationHelper.IsPhoneNumber(PhoneMOD.Phone) != ValidationResult.Success)
                return;

            _phone = PhoneMOD.Phone;
            PhoneMOD.Phone = string.Empty;
            var processingDialog = new ProcessingDialog(this);
            MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(processingDialog));
            _sendReceipt = true;
            await Task.Run(() => _monitor.Notify());
        }

        public async void OnBackSelected()
        {
            // Set false before Notify so the pending email or SMS task returns false and its
            // sender stops without confirming; the method choice dialog is reopened in its place.
            _sendReceipt = false;
            var dialog = new AwaitingReceiptMethodDialog(this);
            MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(dialog));
            await Task.Run(() => _monitor.Notify());
        }
        #endregion
    }
}
