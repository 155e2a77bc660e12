/*
 * View model for the approved Pix sale result page. Its one command prints the Pix receipt. The
 * steps are: get an access token, fetch the receipt bytes for the transaction's Pix id, write them
 * to a PDF named from the client name, and send that file to the printer. Any failure along the
 * way is logged and shown as an error dialog. CanContinue is false while printing runs.
 * OnNavigatedTo must pass the transaction data into the base class before printing, because the
 * receipt request reads TransactionData.
 */
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.I18n;
using TalbeDex.UI.Windows.Helper.Printer;
using TalbeDex.UI.Windows.Navigation;
using GalaSoft.MvvmLight;
using log4net;
using MahApps.Metro.Controls.Dialogs;
using System.Reflection;
using System.Windows.Input;
using CommonServiceLocator;
using System.Threading.Tasks;
using TalbeDex.Integrator.Core.Helper;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Sale
{
    public class ApprovedPixSaleVM : SaleResultVM
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private IMonitor _monitor;
        private readonly IPrintHelper _printHelper;
        private readonly IPixServiceREP _pixServiceREP;
        private readonly IUserREP _userREP;

        private string _viewState;
        private bool _canContinue = true;

        #region Construtors
        public ApprovedPixSaleVM(INavigationService navigationService,
            IPrintHelper printHelper,
            IPropertiesHelper propertiesHelper,
            IPixServiceREP pixServiceREP,
            IUserREP userREP) : base(navigationService, propertiesHelper)
        {
            _printHelper = printHelper;
            _monitor = new MonitorHelper(this);
            _pixServiceREP = pixServiceREP;
            _userREP = userREP;

            // The button's command starts the print flow and ignores the command parameter.
            ReceiptActionCommand = new Command(() => OnReceiptActionClick());
        }
        #endregion

        #region Properties
        public override NavigationPageType PageType => NavigationPageType.Common;

        /// <summary>
        /// The coordinator is resolved from the service locator on each access.
        /// </summary>
        public IDialogCoordinator DialogCoordinator => ServiceLocator.Current.GetInstance<IDialogCoordinator>();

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

        public bool CanContinue
        {
            get => _canContinue;
            set
            {
                // Unlike ViewState, this raises PropertyChanged even when the value is unchanged.
                _canContinue = value;
                RaisePropertyChanged("CanContinue");
            }
        }

        #endregion

        #region Command Properties
        public ICommand ReceiptActionCommand { get; private set; }
        #endregion

        #region Methods
        private async Task<string> GetAccessTokenAsync()
        {
            var response = await _userREP.GetAccessTokenAsync();

            // A reported error is thrown as is. A response that has no error and no body throws
            // too. Both reach the catch in PrintReceipt.
            if (response.Error != null)
            {
                throw response.Error;
            }

            if (response.Response == null)
            {
                throw new System.Exception("GetAccessTokenAsync response = null");
            }

            return response.Response.AccessToken;
        }

        public async Task PrintReceipt()
        {
            try
            {
                var accessToken = await GetAccessTokenAsync();

                // TransactionData comes from the base class and is only set after OnNavigatedTo
                // has run Initialize.
                var responseReceipt = await _pixServiceREP
                    .GetPixTransactionReceiptAsync(accessToken, TransactionData.PixTransactionId);

                if (responseReceipt.Error != null)
                {
                    throw responseReceipt.Error;
                }

                // The file name is built by inserting the client name into a shared format string.
                var filename = string.Format(StringFormats.EcommerceReceiptFormat, TransactionData.ClientName);
                var pathReceiptPdfFile = await DocumentHelper
                    .WriteBytesToPdfFile(responseReceipt.Response, filename);

                _printHelper.PrintPdfDocument(pathReceiptPdfFile);
            }
            catch (System.Exception ex)
            {
                log.Error("PrintReceipt error", ex);

                await DialogCoordinator.ShowMessageAsync(this,
                    TranslationHelper.GetUIString(MessagesEnum.Error),
                    TranslationHelper.GetUIString(MessagesEnum.ErrorPrintingPixSaleReceiptMessage));
            }
        }

        public async void OnReceiptActionClick()
        {
            // CanContinue is false while the receipt prints. PrintReceipt handles its own
            // exceptions, so the line after the await normally runs and sets it back.
            CanContinue = false;

            await PrintReceipt();

            CanContinue = true;
        }

        public override void OnNavigatedTo(object parameter = null)
        {
            // The parameter must be a SaleResultNavigationDTO. Its transaction data and
            // cancellation source seed the base result view model.
            SaleResultNavigationDTO saleResultNavigation = parameter as SaleResultNavigationDTO;
            Initialize(saleResultNavigation.TransactionData, saleResultNavigation.CancellationTokenSource);
        }
        #endregion
    }
}
