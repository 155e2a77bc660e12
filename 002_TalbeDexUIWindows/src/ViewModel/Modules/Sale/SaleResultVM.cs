/*
 * Serves as the base for screens that show a sale's result, holding the transaction data and an
 * optional token source for a pending acknowledgement wait. Subclasses pass both to Initialize.
 * Exit then cancels that wait, asks over the messenger for the receipt flyout to close, and
 * returns to the catalog or the new-sale screen. For a remote transaction it also closes the main
 * window.
 */
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.ViewModel.Modules.Catalog;
using System.Windows;
using System.Threading;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Sale
{
    public abstract class SaleResultVM : NavigableViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IPropertiesHelper _propertiesHelper;

        public CancellationTokenSource AwaitAckTokenSource { get; set; }
        public TransactionDataDTO TransactionData { get; set; }

        private bool _isRemoteTransaction = false;
        public bool IsRemoteTransaction
        {
            get
            {
                return _isRemoteTransaction;
            }
            set
            {
                _isRemoteTransaction = value;
                RaisePropertyChanged(() => IsRemoteTransaction);
            }
        }

        private bool _isCatalogTransaction = false;
        public bool IsCatalogTransaction
        {
            get
            {
                return _isCatalogTransaction;
            }
            set
            {
                _isCatalogTransaction = value;
                RaisePropertyChanged(() => IsCatalogTransaction);
            }
        }

        public bool HideDropDownButton
        {
            get { return true; }
        }

        public SaleResultVM(INavigationService navigationService, IPropertiesHelper propertiesHelper)
        {
            _navigationService = navigationService;
            _propertiesHelper = propertiesHelper;
            ExitCommand = new Command(Exit);
            // HasCatalog is read once here, so Exit's choice of screen does not follow later
            // changes to it.
            IsCatalogTransaction = _propertiesHelper.HasCatalog;
        }

        public ICommand ExitCommand { get; private set; }

        protected void Initialize(TransactionDataDTO transactionData, CancellationTokenSource awaitAckTokenSource)
        {
            AwaitAckTokenSource = awaitAckTokenSource;
            TransactionData = transactionData;
            // transactionData must not be null, because it is dereferenced here; any non-null
            // RemoteTransactionId marks the transaction as remote.
            IsRemoteTransaction = transactionData.RemoteTransactionId != null;            
        }

        private void Exit()
        {
            // A null source means no wait is pending, so there is nothing to cancel.
            if (AwaitAckTokenSource != null)
            {
                AwaitAckTokenSource.Cancel();
            }
            base.MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_RECEIPT_FLYOUT, null));
            if (IsCatalogTransaction)
            {
                _navigationService.NavigateTo<CatalogVM>(null);
            }
            else
            {
                _navigationService.NavigateTo<NewSaleVM>(null);
            }

            // Navigation runs first; for a remote transaction the main window is then closed
            // instead of being left on the next screen.
            if (IsRemoteTransaction)
            {
                Application.Current.MainWindow.Close();
            }
        }
    }
}
