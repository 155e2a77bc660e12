/*
 * Runs a card-transaction cancellation through the integrator and shows one dialog per integrator
 * state. Create builds a fresh instance and calls Initialize, which fills the DTOs from the
 * TransactionMOD. PerformCancelTransaction then configures the integrator with setup data, runs
 * CancelTransaction on a pool thread, and receives states through a Reporter into OnStateChanged.
 * Each dialog's commands set IsBusy and answer the integrator through Notify, NotifyAbort,
 * NotifyCardData or AbortTransaction. At AwaitingPrintConfirmation, UpdateAndPrint buffers the
 * cancellation offline, posts it to the transaction repository, prints the receipt and reports the
 * outcome with NotifyConfirmation.
 */
#region

using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using TalbeDex.Integrator;
using TalbeDex.Integrator.Core.Data;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Extensions;
using TalbeDex.UI.Windows.Helper.Printer;
using TalbeDex.UI.Windows.Properties;
using TalbeDex.UI.Windows.View.Modules.Sale.Steps;
using TalbeDex.UI.Windows.ViewModel.Helpers;
using TalbeDex.UI.Windows.ViewModel.Integrator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using log4net;
using MahApps.Metro.Controls.Dialogs;
using Settings = TalbeDex.UI.Windows.Properties.Settings;

#endregion

namespace TalbeDex.UI.Windows.ViewModel.Modules.Cancellation
{
    public class CancelDialogsVM : ViewModelBase, IIntegratorStateListener
    {
        #region Constants and Fields

        /// <summary>
        /// A static logger named after the declaring type and shared by all instances.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IPrintHelper _printHelper;
        private readonly IIntegrator _integrator;
        private readonly ITransactionREP _transactionREP;
        private readonly IUserREP _userRep;
        private readonly IPropertiesHelper _propertiesHelper;
        private readonly IOfflineBuffer _offlineBuffer;

        /// <summary>
        /// Built in the constructor, with this view model passed in as its state listener.
        /// </summary>
        private TalbeDex.Integrator.Core.Helper.IMonitor _monitor;
        /// <summary>
        /// Set only when the repository accepts the cancellation in UpdateAndPrint.
        /// PerformCancelTransaction returns it, so it is null when that call failed or never
        /// happened.
        /// </summary>
        private TransactionMOD _transaction;
        private bool _isBusy;
        private SaleAttributesMOD _saleAttributesMOD;
        /// <summary>
        /// Holds a translation key rather than display text. The InsertCardText getter translates
        /// it on every read.
        /// </summary>
        private string _insertCardText;

        #endregion Constants and Fields

        #region Builder

        /// <summary>
        /// GetInstanceWithoutCaching gives each cancellation its own instance and state. Initialize
        /// must run before PerformCancelTransaction, because the cancel request is built from
        /// TransactionData.
        /// </summary>
        public static CancelDialogsVM Create(TransactionMOD transaction)
        {
            var instance = SimpleIoc.Default.GetInstanceWithoutCaching<CancelDialogsVM>();
            instance.Initialize(transaction);
            return instance;
        }

        /// <summary>
        /// The container supplies the dependencies. Every dialog command is bound here to its
        /// handler, and each handler talks to the same _integrator.
        /// </summary>
        public CancelDialogsVM(IUserREP userRep, ITransactionREP transactionREP, IIntegrator integrator, IPrintHelper printHelper, IPropertiesHelper propertiesHelper, IOfflineBuffer offlineBuffer)
        {
            _userRep = userRep;
            _transactionREP = transactionREP;
            _integrator = integrator;
            _printHelper = printHelper;
            _propertiesHelper = propertiesHelper;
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

            _monitor = new MonitorHelper(this);
        }

        #endregion Builder

        #region Commands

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

        #endregion Commands

        #region Properties
        
        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged. Each command
        /// handler sets it to true before answering the integrator, and OnStateChanged clears it
        /// when the next dialog is sent.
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

        /// <summary>
        /// Created lazily, so the dialogs can bind CardNumber, ExpirationDate, Cvv and LastFour
        /// before anything has been entered.
        /// </summary>
        public SaleAttributesMOD SaleAttributesMOD
        {
            get
            {
                if (_saleAttributesMOD == null)
                {
                    _saleAttributesMOD = new SaleAttributesMOD();
                }
                return _saleAttributesMOD;
            }
            set { _saleAttributesMOD = value; }
        }

        /// <summary>
        /// OnStateChanged sets the key before it creates InsertCardDialog, so the dialog reads the
        /// message for the current state. The setter raises no PropertyChanged.
        /// </summary>
        public string InsertCardText
        {
            get { return TranslationHelper.GetUIString(_insertCardText); }
            set { _insertCardText = value; }
        }


        /// <summary>
        /// The offline-buffer record for this cancellation. UpdateAndPrint saves it, and deletes it
        /// only after the server accepts the cancellation.
        /// </summary>
        private TransactionBufferDataDTO TransactionBufferData { get; set; }

        private TransactionDataDTO TransactionData { get; set; }
        private ReceiptTransactionDataDTO CancelTransactionData { get; set; }
        public string ErrorMessage { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Order matters here: TransactionData is filled from the model first, and the buffer
        /// record is then built from TransactionData. CancelTransactionData stays empty until
        /// UpdateAndPrint fills it from the integrator's response.
        /// </summary>
        private void Initialize(TransactionMOD transaction)
        {
            TransactionData = new TransactionDataDTO();
            TransactionData.Update(transaction);

            TransactionBufferData = new TransactionBufferDataDTO();
            TransactionBufferData.Update(TransactionData);

            CancelTransactionData = new ReceiptTransactionDataDTO();
        }

        /// <summary>
        /// The setup request passes true when no TLS token is stored. Configure and
        /// CancelTransaction both run through Task.Run, so the caller's thread is not blocked while
        /// the integrator works. Throughout CancelTransaction, states reach OnStateChanged through
        /// the reporter, and the dialogs feed user input back to the integrator.
        /// </summary>
        public virtual async Task<TalbeDex.UI.Windows.Domain.Model.TransactionMOD> PerformCancelTransaction()
        {
            var request = await _userRep.GetSetupDataAsync(string.IsNullOrEmpty(_propertiesHelper.TlsToken));
            await Task.Run(() => _integrator.Configure(new InitData
            {
                Host = Settings.Default.IntegratorClientAddress,
                Port = request.Response.IntegratorClientPort,
                ServerHost = request.Response.IntegratorServerAddress,
                ServerPort = request.Response.IntegratorServerPort,
                StoreId = request.Response.SitefStoreId,
                TerminalId = request.Response.SitefTerminalId
            }));


            // Register the reporter
            var reporter = new Reporter(OnStateChanged);

            // CardNetwork is a direct cast of PaymentBrand. CardType is Credit only when Type is
            // exactly "C", so "D", null or any other value maps to Debit. Value is taken from
            // InterestValue.
            var integratorCancelData = new CancelTransactionData
            {
                Value = TransactionData.InterestValue,
                DocNumber = TransactionData.DocNumber,
                Date = TransactionData.TransactionDate,
                Installments = TransactionData.InstallmentsNumber,
                ReferenceNumber = TransactionData.TransactionNumber,
                Acquirer = TransactionData.Acquirer,
                CardNetwork = (CardNetworkEnum)TransactionData.PaymentBrand,
                CardType = TransactionData.Type == "C" ? CardTypeEnum.Credit : CardTypeEnum.Debit,
                Sequential = 0,
                IsMenuSale = false
            };
            // result.Message is compared with the enum member's name as a string. A message that
            // differs in case or text does not clear the token.
            var result = await Task.Run(() => _integrator.CancelTransaction(integratorCancelData, reporter));
            // A terminal that could not start with its configuration (an unexpected error) clears
            // the stored token, so the next run requests setup data with the flag set.
            if (result.Message.Equals(IntegratorResultEnum.ResultUnexpectedError.ToString()))
            {
                _propertiesHelper.TlsToken = string.Empty;
            }
            // Sent whatever the result, so the last dialog shown always closes once
            // CancelTransaction returns.
            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_DIALOG, null));

            return _transaction;
        }

        /// <summary>
        /// Declared async void so that it can serve as the Reporter's Action callback. States
        /// without a case leave dialog null, so no dialog appears and IsBusy keeps its value. The
        /// casts to IntegratorResponse require those states to arrive as that type.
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
                    // When typed sales are off, the card path is chosen automatically.
                    // OnCardSelect sets IsBusy to true, and the check below then sets it back to
                    // false when the processing dialog is shown.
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
                case IntegratorStateEnum.RemoveCard:
                    dialog = new RemoveCardDialog(this);
                    break;
                case IntegratorStateEnum.AwaitingAbortOption:
                    dialog = new AwaitingAbortOptionDialog(this);
                    break;
                case IntegratorStateEnum.AwaitingAbortConfirmation:
                    dialog = new AwaitingAbortConfirmationDialog(this);
                    break;
                case IntegratorStateEnum.TransactionFailed:
                    // Failure messages are translation keys. Confirmation prompts, by contrast,
                    // show the gateway text untranslated.
                    ErrorMessage = TranslationHelper.GetUIString(((IntegratorResponse)state).Message);
                    dialog = new ErrorDialog(this);
                    break;
                case IntegratorStateEnum.AwaitingConfirmationOption:
                case IntegratorStateEnum.AwaitingUserConfirmation:
                    ErrorMessage = ((IntegratorResponse)state).GatewayMessage;
                    dialog = new AwaitingConfirmationDialog(this);
                    break;
                case IntegratorStateEnum.AwaitingPrintConfirmation:
                    dialog = new AwaitingPrintConfirmationDialog(this);
                    // Awaited before the dialog is sent. The print-confirmation dialog therefore
                    // appears only after the server call, the printing and NotifyConfirmation have
                    // finished.
                    await this.UpdateAndPrint(state);
                    break;
                case IntegratorStateEnum.OperationSuccessPrintFailed:
                    dialog = new PrintFailedDialog(this);
                    break;
            }

            if (dialog != null)
            {
                // Clears the busy flag set by the last command, then sends the dialog with this
                // view model as its context.
                IsBusy = false;
                MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(dialog, null, this, null));
            }
        }        

        private async Task UpdateAndPrint(IntegratorState state)
        {
            // The record is marked CANCELADA from the integrator's transaction before any server
            // call.
            this.TransactionBufferData.Update(
                    ((IntegratorResponse)state).Transaction,
                    TransactionBufferStatus.CANCELADA);

            // The gateway text is preferred, with special characters removed. For example, an
            // empty GatewayMessage falls back to the translated result Message.
            this.TransactionBufferData.ReturnMessage = string.IsNullOrEmpty(((IntegratorResponse)state).GatewayMessage) ? TranslationHelper.GetUIString(((IntegratorResponse) state).Message) : ((IntegratorResponse)state).GatewayMessage.RemoveSpecialChars();
            // Saved before the repository call, so a record of the cancellation exists even if
            // that call fails.
            this._offlineBuffer.SaveOrUpdate(TransactionBufferData, BufferType.Close);

            CancelTransactionData.Update(((IntegratorResponse)state).Transaction);

            var request = await _transactionREP.CancelTransactionAsync(CancelTransactionData);
            // On error the buffer record is kept, the integrator is told the confirmation failed,
            // and the error is passed on for unauthorized handling.
            if (request.Error != null)
            {
                log.Fatal(request.Error);
                this._integrator.NotifyConfirmation(false);
                HttpHelper.HandleUnauthorizedError(request.Error);
            }
            else
            {
                // The receipt comes from the server response, not from the integrator.
                TransactionData.TransactionReceipt = request.Response.TransactionReceipt;
                _transaction = request.Response;
                this._offlineBuffer.Delete(TransactionBufferData.TransactionNumber);
                // The receipt name is built by inserting the transaction number into
                // ReceiptNameFormat.
                _printHelper.Print(string.Format(Helper.I18n.StringFormats.ReceiptNameFormat, TransactionData.TransactionNumber), TransactionData.TransactionReceipt, null);

                // Sent only after the buffer entry is deleted and printing has been requested.
                this._integrator.NotifyConfirmation(true);
            }
        }

        #region Step-Actions

        public void OnCardSelect()
        {
            IsBusy = true;
            // Answers the typed-or-card prompt with 1. OnStateChanged also calls this
            // automatically when typed sales are disabled.
            this._integrator.Notify(1);
        }

        public void OnTypedSelect()
        {
            IsBusy = true;
            // Answers the typed-or-card prompt with 2.
            this._integrator.Notify(2);
        }

        public void OnInserCardCancelCommand()
        {
            IsBusy = true;
            // Aborts the whole transaction. The field dialogs instead call NotifyAbort.
            this._integrator.AbortTransaction();
        }

        private void OnCardNumberSendSelected()
        {
            // Invalid input returns without setting IsBusy or notifying, so the dialog stays open
            // for correction. The other Send handlers follow the same rule.
            if (ValidationHelper.IsCardNumber(SaleAttributesMOD.CardNumber) != ValidationResult.Success) return;
            IsBusy = true;
            // Only the card number is sent. The expiry date and CVV go in null and are asked for
            // in later states.
            this._integrator.NotifyCardData(SaleAttributesMOD.CardNumber, null, null);
        }

        private void OnCardNumberCancelSelected()
        {
            IsBusy = true;
            this._integrator.NotifyAbort();
        }

        private void OnExpirationDateSendSelected()
        {
            if (ValidationHelper.IsExpirationDate(SaleAttributesMOD.ExpirationDate) != ValidationResult.Success) return;
            IsBusy = true;
            this._integrator.Notify(SaleAttributesMOD.ExpirationDate);
        }

        private void OnExpirationDateCancelSelected()
        {
            IsBusy = true;
            this._integrator.NotifyAbort();
        }

        private void OnCvvSendSelected()
        {
            if (ValidationHelper.IsCvv(SaleAttributesMOD.Cvv) != ValidationResult.Success) return;
            IsBusy = true;
            this._integrator.Notify(SaleAttributesMOD.Cvv);
        }

        private void OnCvvCancelSelected()
        {
            IsBusy = true;
            this._integrator.NotifyAbort();
        }

        private void OnLastFourSendSelected()
        {
            if (ValidationHelper.IsLastFour(SaleAttributesMOD.LastFour) != ValidationResult.Success) return;
            IsBusy = true;
            this._integrator.Notify(SaleAttributesMOD.LastFour);
        }

        private void OnLastFourCancelSelected()
        {
            IsBusy = true;
            this._integrator.NotifyAbort();
        }

        private void OnConfirmCancelNoSelected()
        {
            IsBusy = true;
            // The three abort options No, Yes and Type map one-to-one onto the three ConfirmCancel
            // commands.
            this._integrator.Notify(AbortOptionEnum.No);
        }

        private void OnConfirmCancelYesSelected()
        {
            IsBusy = true;
            this._integrator.Notify(AbortOptionEnum.Yes);
        }

        private void OnConfirmCancelTypeSelected()
        {
            IsBusy = true;
            this._integrator.Notify(AbortOptionEnum.Type);
        }

        private void OnErrorOkSelected()
        {
            IsBusy = true;
            // The call takes no argument and simply acknowledges the error dialog so that the
            // integrator can go on.
            this._integrator.Notify();
        }

        private void OnConfirmYesSelected()
        {
            IsBusy = true;
            // Answers AwaitingConfirmationOption and AwaitingUserConfirmation. Both states show
            // the same dialog.
            this._integrator.Notify(ConfirmationEnum.Yes);
        }

        private void OnConfirmNoSelected()
        {
            IsBusy = true;
            this._integrator.Notify(ConfirmationEnum.No);
        }

        #endregion Step-Actions

        #endregion Methods
    }
}
