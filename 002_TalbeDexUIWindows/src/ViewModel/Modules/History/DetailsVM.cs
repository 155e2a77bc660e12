/*
 * Backs the page that shows one past transaction, reached by navigation with a TransactionMOD
 * parameter. OnNavigatedTo hands that parameter to Initialize, which shows the transaction, works
 * out its separated value and loads its suppliers behind an "all suppliers" entry. Commands cancel
 * the transaction, reprint it, send it by email or SMS, or build a split-receipt PDF per supplier.
 * Reprint and email first fetch a receipt from the integrator when Details.VoucherExists is false,
 * save it through the receipt repository and replace Details with the result. ViewState marks busy
 * phases, and messenger notifications open and close flyouts and dialogs.
 */
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Exceptions;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.I18n;
using TalbeDex.UI.Windows.Helper.Printer;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.View.Modules.Sale;
using TalbeDex.UI.Windows.View.Modules.Sale.Steps;
using TalbeDex.UI.Windows.ViewModel.Modules.Cancellation;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls.Dialogs;
using log4net;
using CommonServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace TalbeDex.UI.Windows.ViewModel.Modules.History
{
    public class DetailsVM : NavigableViewModel
    {
        /// <summary>
        /// String values that ViewState takes, so the view can switch on plain strings; the page
        /// starts in Normal.
        /// </summary>
        public static class DetailsPageStates
        {
            public const string Normal = "NORMAL";
            public const string Reprinting = "REPRINTING";
            public const string Canceling = "CANCELING";

            public const string Default = Normal;
        }

        public override NavigationPageType PageType
        {
            get
            {
                return NavigationPageType.Common;
            }
        }

        public bool CanNavigateBack
        {
            get
            {
                return true;
            }
        }

        public bool HideDropDownButton
        {
            get { return true; }
        }

        public static string MainWindowHeader
        {
            get
            {
                return TranslationHelper.GetUIString(MessagesEnum.OperationDetails);
            }
        }

        /// <summary>
        /// The setter raises a change notification only when the new state differs from the current
        /// one.
        /// </summary>
        string _viewState = DetailsPageStates.Default;
        public string ViewState
        {
            get
            {
                return _viewState;
            }
            set
            {
                if (value != _viewState)
                {
                    _viewState = value;
                    RaisePropertyChanged("ViewState");
                }
            }
        }

        private SupplierMOD _selectedSupplier;
        public SupplierMOD SelectedSupplier
        {
            get
            {
                return _selectedSupplier;
            }
            set
            {
                // Every assignment, even of the same supplier, closes the receipt flyout, so a PDF
                // built for the previous selection is no longer offered.
                _selectedSupplier = value;
                MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_RECEIPT_FLYOUT, null));
                RaisePropertyChanged("SelectedSupplier");
            }
        }

        /// <summary>
        /// Set to false while CancelTransaction runs and back to true in its finally block.
        /// </summary>
        private bool _canCancel = true;
        private readonly IReceiptREP _receiptREP;
        private readonly ISupplierREP _supplierREP;
        private readonly IPrintHelper _printHelper;
        private readonly INavigationService _navigationService;
        private readonly IPropertiesHelper _propertiesHelper;

        private ObservableCollection<SupplierMOD> _suppliers;
        private TransactionMOD _details;
        private EmailMOD _emailMOD;
        private string _receiptPath;
        private string _errorMessage;

        public ObservableCollection<SupplierMOD> Suppliers
        {
            get
            {
                return _suppliers;
            }
            set
            {
                _suppliers = value;
                RaisePropertyChanged("Suppliers");
            }
        }

        public TransactionMOD Details
        {
            get
            {
                // Reading Details before Initialize, or after it was set to null, creates and
                // keeps an empty TransactionMOD instead of returning null.
                if (_details == null)
                {
                    _details = new TransactionMOD();
                }
                return _details;
            }
            set
            {
                _details = value;
                RaisePropertyChanged("Details");
            }
        }

        public EmailMOD EmailMOD
        {
            get
            {
                // Created lazily like Details; unlike most setters here, this one raises no change
                // notification.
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

        public ICommand ReprintReceiptCommand { get; set; }
        public ICommand SplitReceiptCommand { get; set; }
        public ICommand CancelTransactionCommand { get; set; }
        public ICommand NavigateBackCommand { get; set; }
        public ICommand SendReceiptByEmailCommand { get; set; }
        public ICommand CloseDialogCommand { get; set; }
        public ICommand OpenReceiptCommand { get; set; }
        public ICommand OpenReceiptLocationCommand { get; set; }
        public ICommand CloseReceiptFlyoutCommand { get; set; }

        public DetailsVM(IReceiptREP receiptREP, ISupplierREP supplierREP, IPrintHelper printHelper, INavigationService navigationService, IPropertiesHelper propertiesHelper)
        {
            _receiptREP = receiptREP;
            _supplierREP = supplierREP;
            _printHelper = printHelper;
            _navigationService = navigationService;
            _propertiesHelper = propertiesHelper;

            CancelTransactionCommand = new Command(CancelTransaction);
            NavigateBackCommand = new Command(NavigateBack);
            ReprintReceiptCommand = new Command(OnReprintClick);
            SendReceiptByEmailCommand = new Command(OnSendReceiptByEmailClick);
            SplitReceiptCommand = new Command(OnViewSplitReceiptClick);
            CloseDialogCommand = new Command(OnCloseErrorDialogClick);
            OpenReceiptCommand = new Command(OnOpenReceiptButtonClick);
            OpenReceiptLocationCommand = new Command(OnOpenReceiptLocationClick);
            CloseReceiptFlyoutCommand = new Command(OnCloseReceiptFlyoutClick);

            // These DTOs are created once and reused: each reprint or email fetch calls Update on
            // the same ReceiptData before saving it.
            ReceiptData = new ReceiptTransactionDataDTO();
            CancelTransactionData = new ReceiptTransactionDataDTO();
            TransactionBufferData = new TransactionBufferDataDTO();
        }

        /// <summary>
        /// Gets an instance of IDialogCoordinator for internal usage
        /// </summary>
        public IDialogCoordinator DialogCoordinator
        {
            // Resolved from the service locator on each access, not cached.
            get { return ServiceLocator.Current.GetInstance<MahApps.Metro.Controls.Dialogs.IDialogCoordinator>(); }
        }

        private async void Initialize(TransactionMOD transaction)
        {
            // Details is set before any await, so the page shows the transaction while suppliers
            // are still loading.
            Details = transaction;

            // When the transaction has catalog items, the separated value is computed on the same
            // object before it is assigned back.
            if (Details.CatalogItemDtos != null)
            {
                Details = CalculateSeparatedValue(Details);
            }

            // Initialize is async void, so OnNavigatedTo returns before this call finishes.
            var suppliers = await _supplierREP.getSuppliers(transaction.TransactionNumber);

            // With no suppliers, Suppliers and SelectedSupplier keep whatever values they already
            // had.
            if (suppliers.Count != 0)
            {
                List<SupplierMOD> listSupplier = new List<SupplierMOD>();
                // The first entry has a null SupplierId and stands for all suppliers; it is
                // selected by default, so a split receipt built without a new choice passes a null
                // id.
                listSupplier.Add(new SupplierMOD() { SupplierId = null, SupplierName = TranslationHelper.GetUIString(MessagesEnum.AllSupplier) });
                listSupplier.AddRange(suppliers);
                Suppliers = new ObservableCollection<SupplierMOD>(listSupplier);
                SelectedSupplier = Suppliers[0];
            }
        }
        /// <summary>
        /// Adds up the Value of every catalog item and stores the part of the transaction value
        /// they do not cover. Example: items of 30 and 50 on a transaction of 100 give a subtotal
        /// of 80, so SeparatedValue becomes 20; with a subtotal of 100 or more, SeparatedValue is
        /// left untouched. It changes and returns the same object it was given.
        /// </summary>
        private TransactionMOD CalculateSeparatedValue(TransactionMOD details)
        {
            decimal subTotal = 0;
            foreach (CatalogItemMOD catalogItem in details.CatalogItemDtos)
            {
                subTotal += (catalogItem.Value.Value);
            }
            if (subTotal < details.Value)
            {
                details.SeparatedValue = details.Value - subTotal;
            }
            return details;
        }

        private ReceiptTransactionDataDTO CancelTransactionData { get; set; }
        private ReceiptTransactionDataDTO ReceiptData { get; set; }
        private TransactionBufferDataDTO TransactionBufferData { get; set; }
        public bool CanCancel { get { return _canCancel; } set { _canCancel = value; RaisePropertyChanged("CanCancel"); } }

        /// <summary>
        /// Filled by OnViewSplitReceiptClick and read when the PDF is opened or its folder shown;
        /// it raises no change notification.
        /// </summary>
        public string ReceiptPath
        {
            get { return _receiptPath; }
            set { _receiptPath = value; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; RaisePropertyChanged("ErrorMessage"); }
        }

        private void NavigateBack()
        {
            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_RECEIPT_FLYOUT, null));
            _navigationService.GoBack();
        }

        /// <summary>
        /// Disables the cancel command, runs the cancellation dialogs in the Canceling state, and
        /// shows the returned transaction if there is one.
        /// </summary>
        private async void CancelTransaction()
        {
            try
            {
                CanCancel = false;

                var cancellationVM = CancelDialogsVM.Create(Details);
                ViewState = DetailsPageStates.Canceling;
                var cancelTransaction = await cancellationVM.PerformCancelTransaction();

                // A null result, such as one where no cancellation took place, leaves Details as
                // it was.
                if (cancelTransaction != null)
                {
                    Details = cancelTransaction;
                }
            }
            catch (Exception ex)
            {
                // An expired session goes back to login. Network, retry and server failures become
                // a message dialog; any other exception is rethrown from an async void method.
                if (HttpHelper.HandleUnauthorizedError(ex))
                    return;
                // Also matches a WebException wrapped as the inner exception.
                if (ex is System.Net.WebException || ex is RetryException || ex is ApiException || ex.InnerException is System.Net.WebException)
                {
                    await DialogCoordinator.ShowMessageAsync(this, TranslationHelper.GetUIString(MessagesEnum.Error), TranslationHelper.GetUIString(ex.Message));
                    return;
                }
                throw;
            }
            finally
            {
                // Runs after success, a handled error or a rethrow alike, so the page never stays
                // in Canceling with the command disabled.
                ViewState = DetailsPageStates.Normal;
                CanCancel = true;
            }
        }

        public async void OnReprintClick()
        {
            // With a stored voucher, the integrator fetch and save are skipped and the existing
            // TransactionReceipt is printed directly.
            if (!Details.VoucherExists)
            {
                // Shows the reprinting state while the integrator and repository calls run; every
                // path inside this block resets it to Normal.
                ViewState = DetailsPageStates.Reprinting;

                var response = await ReprintDialogsVM.Create(Details).GetIntegratorReceipt();
                if (response.Status != OperationStatusEnum.Success)
                {
                    // A too-old-to-reprint result clears the stored TLS token before the error is
                    // shown.
                    if (response.Message.Equals(IntegratorResultEnum.ResultInvalidDateToReprintReceipt.ToString()))
                    {
                        _propertiesHelper.TlsToken = string.Empty;
                    }
                    // The translated message is placed into the ReprintError format and shown as
                    // an error dialog owned by this view model.
                    MessengerInstance.Send<CustomDialogMessage<string>>(new CustomDialogMessage<string>(string.Format(StringFormats.ReprintError, TranslationHelper.GetUIString(response.Message)), TranslationHelper.GetUIString(MessagesEnum.Error), this));
                    ViewState = DetailsPageStates.Normal;
                    return;
                }

                // The integrator transaction is copied into the reused DTO and saved before
                // printing, so the stored receipt matches what is printed.
                ReceiptData.Update(response.Transaction);
                var updateResult = await _receiptREP.UpdateTransactionReceipts(ReceiptData);
                ViewState = DetailsPageStates.Normal;

                if (updateResult.Error != null)
                {
                    MessengerInstance.Send<CustomDialogMessage<string>>(new CustomDialogMessage<string>(string.Format(StringFormats.ReprintError, TranslationHelper.GetUIString(updateResult.Error.Message)), TranslationHelper.GetUIString(MessagesEnum.Error), this));
                    return;
                }

                // The saved transaction replaces Details, so the print below uses the refreshed
                // TransactionReceipt and TransactionNumber.
                Details = updateResult.Response;
            }

            // The document name is built from the transaction number; the success flyout appears
            // only when Print returns true, and a false result shows nothing.
            if (_printHelper.Print(string.Format(StringFormats.ReceiptNameFormat, Details.TransactionNumber), Details.TransactionReceipt))
            {
                MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_BOTTOM_FLYOUT, TranslationHelper.GetUIString(MessagesEnum.ReprintSuccess)));
            }
        }

        private async void OnViewSplitReceiptClick()
        {
            try
            {
                // Builds the PDF for the selected supplier, or all suppliers when its id is null,
                // and then shows the flyout with open and folder actions for that path.
                ReceiptPath = await DocumentHelper.generateSplitReceiptPdf(Details.TransactionNumber, SelectedSupplier.SupplierId);
                MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_RECEIPT_FLYOUT, null));
            }
            catch (Exception ex)
            {
                // Any failure, including one raised while reading SelectedSupplier, ends in a text
                // dialog bound to this view model.
                BaseMetroDialog dialog = new TextDialog(this);
                dialog.Title = TranslationHelper.GetUIString(MessagesEnum.Error);
                // Set before the dialog message is sent so the dialog's binding shows this text.
                ErrorMessage = ex.Message;
                MessengerInstance.Send<CustomDialogMessage<BaseMetroDialog>>(new CustomDialogMessage<BaseMetroDialog>(dialog, null, this));
            }
        }

        private async void OnSendReceiptByEmailClick()
        {
            // Same fetch-and-save sequence as a reprint, but without the Reprinting state, without
            // the ReprintError format and without clearing the TLS token.
            if (!Details.VoucherExists)
            {
                var response = await ReprintDialogsVM.Create(Details).GetIntegratorReceipt();
                if (response.Status != OperationStatusEnum.Success)
                {
                    MessengerInstance.Send<CustomDialogMessage<string>>(new CustomDialogMessage<string>(TranslationHelper.GetUIString(response.Message), TranslationHelper.GetUIString(MessagesEnum.Error), this));
                    return;
                }

                ReceiptData.Update(response.Transaction);
                var updateResult = await _receiptREP.UpdateTransactionReceipts(ReceiptData);

                if (updateResult.Error != null)
                {
                    MessengerInstance.Send<CustomDialogMessage<string>>(new CustomDialogMessage<string>(TranslationHelper.GetUIString(updateResult.Error.Message), TranslationHelper.GetUIString(MessagesEnum.Error), this));
                    return;
                }

                Details = updateResult.Response;
            }

            // Runs with either the stored voucher or the newly saved Details.
            await ShowEmailOrSmsDialogAsync();
        }

        private void OnOpenReceiptButtonClick()
        {
            // Uses the path from the last split receipt and then closes the flyout that offered
            // it.
            _printHelper.PrintPdfDocument(ReceiptPath);
            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_RECEIPT_FLYOUT, null));
        }

        private void OnOpenReceiptLocationClick()
        {
            // Opens the folder holding the last generated split receipt, then closes the flyout.
            DocumentHelper.openReceiptFolderPath(ReceiptPath);
            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_RECEIPT_FLYOUT, null));
        }

        private void OnCloseReceiptFlyoutClick()
        {
            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_RECEIPT_FLYOUT, null));
        }

        private void OnCloseErrorDialogClick()
        {
            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_DIALOG, null));
        }

        async System.Threading.Tasks.Task ShowEmailOrSmsDialogAsync()
        {
            // The dialog's view model gets only the transaction number plus this view model as its
            // owner.
            var metroDialog = new EmailOrSmsDialog(VoucherDialogsVM.Create(Details.TransactionNumber, this));
            await DialogCoordinator.ShowMetroDialogAsync(this, metroDialog);
        }

        public override void OnNavigatedTo(object parameter = null)
        {
            // A parameter that is not a TransactionMOD becomes null here and is still passed to
            // Initialize.
            TransactionMOD transaction = parameter as TransactionMOD;
            Initialize(transaction);
        }
    }
}
