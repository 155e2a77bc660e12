/*
 * Drives the screen shown after a sale is approved: it receives the transaction on navigation,
 * builds voucher and recurrence dialog helpers from it, and exposes commands that open those
 * dialogs, print a recurrence contract, produce a split-receipt PDF and create a revenue receipt.
 * Each command wired in the constructor calls one handler. The PDF actions keep a path in
 * ReceiptPath and talk to the view through MvvmLight messages that show or close the receipt
 * flyout and dialogs. Failures in the async handlers are caught and reported by setting
 * ErrorMessage and sending a TextDialog. OnNavigatedTo must run before the dialog commands, since
 * VoucherDialogs and RecurrenceDialogs are set only there.
 */
using TalbeDex.Integrator.Core.Helper;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Printer;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.View.Controls.SplitButton;
using TalbeDex.UI.Windows.View.Modules.Sale;
using TalbeDex.UI.Windows.View.Modules.Sale.Steps;
using TalbeDex.UI.Windows.ViewModel.Integrator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls.Dialogs;
using CommonServiceLocator;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Sale
{
    public class ApprovedSaleVM : SaleResultVM
    {
        private IMonitor _monitor;
        private readonly IPrintHelper _printHelper;
        private readonly IPropertiesHelper _propertiesHelper;

        /// <summary>
        /// Dialog helpers built for the current transaction in Initialize; both are null until
        /// OnNavigatedTo has run.
        /// </summary>
        private RecurrenceDialogsVM RecurrenceDialogs;
        private VoucherDialogsVM VoucherDialogs;

        /// <summary>
        /// Holds one of the CardStates values while the receipt dialog is open.
        /// </summary>
        private string _viewState;
        private string _receiptPath;
        private bool _isBusy;
        /// <summary>
        /// Starts true and is cleared while a voucher, recurrence or split-receipt action is
        /// running.
        /// </summary>
        private bool _canContinue = true;
        private string _errorMessage;
        /// <summary>
        /// Backing field for the lazily created receipt model, reset to null when the receipt
        /// dialog closes.
        /// </summary>
        private RevenueReceiptMOD _revenueReceiptMOD;    
        private ObservableCollection<DropDownButtonItem> _receiptButtonItems;

        public ApprovedSaleVM(INavigationService navigationService, IPrintHelper printHelper, IPropertiesHelper propertiesHelper) : base(navigationService, propertiesHelper)
        {
            _printHelper = printHelper;
            _propertiesHelper = propertiesHelper;
            _monitor = new MonitorHelper(this);

            PrintRecurrenceContractCommand = new Command(() => OnPrintRecurrenceContractClick());
            OpenReceiptDialogCommand = new Command(() => OpenReceiptDialog());           
            CloseDialogCommand = new Command(() => CloseReceiptDialog());
            StartReceiptCommand = new Command(() => StartReceipt());
            ReceiptActionCommand = new Command(() => OnReceiptActionClick());
            RecurrenceContractActionCommand = new Command(() => OnRecurrenceActionClick());
            SplitReceiptActionCommand = new Command(() => OnSplitReceiptActionClick());
            OpenReceiptCommand = new Command(() => OnOpenReceiptButtonClick());
            OpenReceiptLocationCommand = new Command(() => OnOpenReceiptLocationClick());
            CloseReceiptFlyoutCommand = new Command(() => OnCloseReceiptFlyoutClick());
        }

        public override NavigationPageType PageType => NavigationPageType.Common;

        /// <summary>
        /// Resolved from the service locator on every read rather than injected through the
        /// constructor.
        /// </summary>
        public IDialogCoordinator DialogCoordinator { get { return ServiceLocator.Current.GetInstance<IDialogCoordinator>(); } }

        public string ViewState
        {
            get
            {
                return _viewState;
            }

            set
            {
                // Notifies only on a real change, so setting the same state twice raises no event.
                if (value != _viewState)
                {
                    _viewState = value;
                    RaisePropertyChanged("ViewState");
                }
            }
        }

        public string BillName {
            get
            {
                // Falls back to the company bill description from the properties helper only when
                // the transaction has no bill name; an empty string is returned as it is.
                if (TransactionData.BillName == null)
                {
                    return _propertiesHelper.CompanyBillDescription;
                }
                return TransactionData.BillName;
            }
        }

        public string ReceiptPath
        {
            get
            {
                return _receiptPath;
            }
            // Raises no change notification; it is written by the split-receipt action and read by
            // the flyout's open and open-location commands.
            set
            {
                _receiptPath = value;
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

        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
                RaisePropertyChanged("ErrorMessage");
            }
        }
        public RevenueReceiptMOD RevenueReceiptMOD
        {
            get
            {
                // Because of this lazy creation, reading the property never returns null, even
                // right after CloseReceiptDialog has set it to null.
                if(_revenueReceiptMOD == null)
                {
                    _revenueReceiptMOD = new RevenueReceiptMOD();
                }
                return _revenueReceiptMOD;
            }
            set
            {
                _revenueReceiptMOD = value;
                RaisePropertyChanged("RevenueReceiptMOD");
            }
        }

        public bool TreasureEnabled
        {
            get
            {
                return _propertiesHelper.TreasureEnabled;
            }
        }

        public ObservableCollection<DropDownButtonItem> ReceiptButtonItems {

            get { return _receiptButtonItems; }
            set
            {
                _receiptButtonItems = value;
                RaisePropertyChanged("ReceiptButtonItems");
            }
         }

        /// <summary>
        /// Card names the receipt dialog moves between: the form while input is taken, and the busy
        /// card while the revenue and receipt are generated.
        /// </summary>
        private static class CardStates
        {
            public const string DialogForm = "DIALOG_FORM";
            public const string DialogBusy = "DIALOG_BUSY";
        }

        public ICommand ReprintReceiptCommand { get; private set; }

        public ICommand ReceiptActionCommand { get; private set; }
        public ICommand OpenReceiptDialogCommand { get; private set; }
        public ICommand CloseDialogCommand { get; private set; }
        public ICommand StartReceiptCommand { get; private set; }

        public ICommand PrintRecurrenceContractCommand { get; private set; }
        public ICommand RecurrenceContractActionCommand { get; private set; }

        public ICommand SplitReceiptActionCommand { get; private set; }

        public ICommand OpenReceiptCommand { get; set; }
        public ICommand OpenReceiptLocationCommand { get; set; }
        public ICommand CloseReceiptFlyoutCommand { get; set; }

        /// <summary>
        /// Reads RecurrenceId from the TransactionData property rather than the parameter, so it
        /// relies on base.Initialize having run first.
        /// </summary>
        private void Initialize(TransactionDataDTO transactionData, CancellationTokenSource awaitAckTokenSource, bool isEcommerce = false)
        {
            base.Initialize(transactionData, awaitAckTokenSource);

            VoucherDialogs = VoucherDialogsVM.Create(transactionData, isEcommerce, this);
            RecurrenceDialogs = RecurrenceDialogsVM.Create(transactionData, this);
            RecurrenceDialogs.RecurrenceId = TransactionData.RecurrenceId;
        }

        /// <summary>
        /// Async void: an exception from PDF generation or printing is caught here and shown in an
        /// error dialog.
        /// </summary>
        private async void OnPrintRecurrenceContractClick()
        {
            try
            {
                // The contract PDF is generated first from the recurrence id and client name, and
                // printing only starts once that await finishes.
                _printHelper.PrintPdfDocument(
                    await DocumentHelper.generateRecurrenceContractPdf(TransactionData.RecurrenceId, TransactionData.ClientName)
                );
            }
            catch (Exception exc)
            {
                var errorDialog = new TextDialog(this);
                errorDialog.Title = TranslationHelper.GetUIString(MessagesEnum.Error);
                // The exception message is passed as a translation key, and the resulting text is
                // set on this view model, which the TextDialog receives.
                ErrorMessage = TranslationHelper.GetUIString(exc.Message);

                MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(errorDialog, null, this, null));
            }
        }

        public async void OnReceiptActionClick()
        {
            // CanContinue stays false until the awaited show of the voucher menu dialog completes.
            CanContinue = false;
            await ShowVoucherSelectActionDialogAsync();
            CanContinue = true;
        }
        public void OnRecurrenceActionClick()
        {
            CanContinue = false;
            ShowRecurrenceSelectActionDialogAsync();
            CanContinue = true;
        }

        public async void OnSplitReceiptActionClick()
        {
            CanContinue = false;
            try
            {
                // The split receipt is built from the transaction number, and its location is kept
                // so the flyout commands can print or open it.
                ReceiptPath = await DocumentHelper.generateSplitReceiptPdf(TransactionData.TransactionNumber, null);
                MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_RECEIPT_FLYOUT, null));
            }
            catch (Exception exc)
            {
                var errorDialog = new TextDialog(this);
                errorDialog.Title = TranslationHelper.GetUIString(MessagesEnum.Error);
                // Here the raw exception message is shown without going through TranslationHelper.
                ErrorMessage = exc.Message;

                MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(errorDialog, null, this, null));
            }
            // Reached on both success and failure, because the catch does not rethrow.
            CanContinue = true;
        }

        private void OnOpenReceiptButtonClick()
        {
            // Prints whatever ReceiptPath holds from the last split-receipt action, then asks the
            // view to close the flyout.
            _printHelper.PrintPdfDocument(ReceiptPath);
            this.MessengerInstance.Send<NotificationMessage<NotificationMessageEnum>>(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_RECEIPT_FLYOUT, null));
        }

        private void OnOpenReceiptLocationClick()
        {
            // Opens the folder of the stored receipt, then closes the flyout the same way as the
            // print action.
            DocumentHelper.openReceiptFolderPath(ReceiptPath);
            this.MessengerInstance.Send<NotificationMessage<NotificationMessageEnum>>(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_RECEIPT_FLYOUT, null));
        }

        private void OnCloseReceiptFlyoutClick()
        {
            this.MessengerInstance.Send<NotificationMessage<NotificationMessageEnum>>(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_RECEIPT_FLYOUT, null));
        }


        private async Task ShowVoucherSelectActionDialogAsync()
        {
            // The menu dialog is built around the voucher helper, while the recurrence menu below
            // reuses the same dialog type with the recurrence helper.
            var dialog = new SendOrPrintMenuDialog(VoucherDialogs);
            await DialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }

        private async void ShowRecurrenceSelectActionDialogAsync()
        {
            var dialog = new SendOrPrintMenuDialog(RecurrenceDialogs);
            await DialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }

        private async void ShowRecurrenceDatesDialogAsync()
        {
            var dialog = new RecurrenceDatesDialog(RecurrenceDialogs);
            await DialogCoordinator.ShowMetroDialogAsync(this, dialog);
        }

        private void OpenReceiptDialog()
        {
            // Prefills the receipt model, using the client's name and document for both the payer
            // and the patient fields; RevenueId may still be null here and is filled in by
            // StartReceipt.
            RevenueReceiptMOD.RevenueId = TransactionData.RevenueId;
            RevenueReceiptMOD.PayerName = TransactionData.ClientName;
            RevenueReceiptMOD.PayerDocument = TransactionData.ClientDocument;
            RevenueReceiptMOD.PatientName = TransactionData.ClientName;
            RevenueReceiptMOD.PatientDocument = TransactionData.ClientDocument;
            // The form card is set before the dialog message is sent, so the dialog opens on the
            // form.
            ViewState = CardStates.DialogForm;
            var receiptDialog = new GenerateReceiptDialog(this);
            MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(receiptDialog, null, this, null));
        }
        private void CloseReceiptDialog()
        {
            this.MessengerInstance.Send<NotificationMessage<NotificationMessageEnum>>(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_DIALOG, null));
            // Clearing the model after the close message means the next read of RevenueReceiptMOD
            // builds a fresh, empty one.
            RevenueReceiptMOD = null;
        }
        private async void StartReceipt()
        {
            try
            {
                // Switches the dialog to its busy card before any awaited work starts.
                ViewState = CardStates.DialogBusy;
                // The sale's revenue is made from its transaction number when its first receipt
                // is asked for; its id is kept on the transaction for the next one.
                if (TransactionData.RevenueId == null)
                {
                    var revenue = await ServiceLocator.Current.GetInstance<Domain.Repository.IRevenueREP>().AddRevenueForTransaction(TransactionData.TransactionNumber);
                    // A repository error is rethrown so the catch below reports it; RevenueId then
                    // stays null, and the next attempt creates the revenue again.
                    if (revenue.Error != null) throw revenue.Error;
                    TransactionData.RevenueId = revenue.Response.RevenueId;
                }
                // Copied again here so that a revenue created just above reaches the receipt
                // model.
                this.RevenueReceiptMOD.RevenueId = TransactionData.RevenueId;
                await RevenueReceiptHelper.GenerateReceipt(this.RevenueReceiptMOD);
                
                // The dialog is closed only after the receipt is generated; on failure the error
                // dialog is sent and this one stays open on the busy card.
                CloseReceiptDialog();
            }
            catch (Exception exc)
            {
                var errorDialog = new TextDialog(this);
                errorDialog.Title = TranslationHelper.GetUIString(MessagesEnum.Error);
                ErrorMessage = TranslationHelper.GetUIString(exc.Message);

                this.MessengerInstance.Send<CustomDialogMessage<BaseMetroDialog>>(new CustomDialogMessage<BaseMetroDialog>(errorDialog, null, this, null));
            }

        }

        public override void OnNavigatedTo(object parameter = null)
        {
            // Expects a SaleResultNavigationDTO carrying the transaction, its acknowledgement
            // token source and the e-commerce flag.
            var data = parameter as SaleResultNavigationDTO;

            Initialize(data.TransactionData, data.CancellationTokenSource, data.IsEcommerce);
        }
    }
}
