/*
 * Drives the new-sale screen, which builds one sale and sends it down one of four paths: a pinpad
 * card sale through an integrator, an e-commerce or recurrence card sale through a dialog, a Pix
 * sale finished in the browser while its status is polled, or a manual revenue record. Navigation
 * calls InitializeNavigationParams, which seeds the value from a catalog or remote transaction and
 * starts InitializeAsync. InitializeAsync loads the access token, Pix config and merchant setup,
 * configures the integrator, checks the pinpad and fetches the card brands priced for the value.
 * The ViewState string picks the panel the view shows. NewTransactionMOD and RevenueMOD share the
 * value and client fields, and the property setters keep them in step while bound commands and
 * setters move the screen between states.
 */
using TalbeDex.Integrator;
using TalbeDex.Integrator.Core.Data;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Model.Exceptions;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Exceptions;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Extensions;
using TalbeDex.UI.Windows.Helper.Messages;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.Properties;
using TalbeDex.UI.Windows.Services;
using TalbeDex.UI.Windows.ViewModel.Helpers;
using TalbeDex.UI.Windows.ViewModel.Modules.Catalog;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale.Recurrence;
using TalbeDex.UI.Windows.View.Modules.Sale;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using log4net;
using CommonServiceLocator;
using MahApps.Metro.Controls.Dialogs;
using Squirrel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using CurrencyTextBoxControl;
using TalbeDex.UI.Windows.View.Modules.Sale.Steps;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Sale
{
    /// <summary>
    /// Implements IShowPixTransactionFeedback so that StartPollPixTransactionStatus can pass this
    /// instance to the Pix status service, which then reports back through the ShowPixTransaction*
    /// methods near the end of the class.
    /// </summary>
    public class NewSaleVM : NavigableViewModel, IShowPixTransactionFeedback
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds one of the CardStates constants and starts at Initial, so the view opens on the
        /// empty card panel before InitializeAsync switches it to Busy.
        /// </summary>
        private string _viewState = CardStates.Initial;
        /// <summary>
        /// Starts true and keeps that value until SetupInitData recomputes it from the merchant's
        /// revenue configs.
        /// </summary>
        private bool _isSaudeOnly = true;

        /// <summary>
        /// Card brands priced for the current sale value, filled by CreatePaymentBrandsList from
        /// the server response. ChoosePaymentMethod copies one of them into PaymentBrandList. They
        /// are separate from _creditPaymentBrandList and _debitPaymentBrandList, which hold the
        /// fixed brand catalog used by the revenue brand picker.
        /// </summary>
        private List<PaymentBrandInstallmentsMOD> _debitBrandList = new List<PaymentBrandInstallmentsMOD>();
        private List<PaymentBrandInstallmentsMOD> _creditBrandList = new List<PaymentBrandInstallmentsMOD>();
        /// <summary>
        /// _isCredit chooses whether the card tab lists credit or debit brands. _isRevenueCredit
        /// does the same for the revenue brand picker, and the two are switched independently.
        /// </summary>
        private bool _isCredit = true;
        private bool _isRevenueCredit = true;
        private bool _enabledCreditRadio = true;
        private bool _enabledDebitRadio = true;
        /// <summary>
        /// Set to false while a card, Pix or revenue operation is running, so the finalize button
        /// can be disabled until the operation returns.
        /// </summary>
        private bool _canFinalize = true;
        /// <summary>
        /// Stays true unless a remote transaction arrives whose InstallmentsCanChange is false. In
        /// that case InitializeAsync also uses it to lock the credit and debit radios.
        /// </summary>
        private bool _installmentsCanChange = true;

        private readonly IUserREP _userREP;
        private readonly IPixServiceREP _pixServiceREP;
        private readonly ISplitPaymentDataREP _splitPaymentDataREP;
        private readonly ITransactionREP _transactionREP;
        private readonly IRevenueREP _revenueREP;
        private readonly INavigationService _navigationService;
        private readonly IPropertiesHelper _propertiesHelper;
        private readonly IOfflineBuffer _offlineBuffer;
        private readonly IPixTransactionStatusService _pixTransactionStatusService;

        public ICommand OnCardTabSelected { get; set; }
        public ICommand AbortRemoteTransactionCommand { get; set; }
        public ICommand StartTransactionCommand { get; set; }
        public ICommand StartPixTransactionCommand { get; set; }
        public ICommand StartRevenueCommand { get; set; }
        public ICommand ValueTextChanged { get; set; }
        public ICommand OnToReceiveClick { get; set; }
        public ICommand OnRecurrenceClick { get; set; }
        public ICommand OnToReceiveOKClick { get; set; }
        public ICommand OnTryAgainClick { get; set; }
        public ICommand ErrorOkCommand { get; set; }
        public ICommand OnlinePaymentCommand { get; set; }
        public ICommand TryAgainCommand { get; set; }
        public ICommand OnTabChanged { get; set; }
        public ICommand StartReceiptCommand { get; set; }
        public ICommand OpenReceiptDialogCommand { get; set; }
        public ICommand CloseDialogCommand { get; set; }
        public ICommand OnReturnClick { get; set; }

        /// <summary>
        /// When a catalog is configured, the sale page is a common page that can be navigated back
        /// from. Otherwise it is treated as a top-level page.
        /// </summary>
        public override NavigationPageType PageType => _propertiesHelper.HasCatalog ? NavigationPageType.Common : NavigationPageType.TopLevel;

        public static string MainWindowHeader => TranslationHelper.GetUIString(MessagesEnum.NewSale);

        private EcommerceAttributesMOD _ecommerceAttributesMOD;
        public EcommerceAttributesMOD EcommerceAttributesMOD
        {
            get { return _ecommerceAttributesMOD; }
            set { _ecommerceAttributesMOD = value; RaisePropertyChanged(); }
        }

        private TemplateEnum _template;
        public TemplateEnum Template
        {
            get
            {
                return _template;
            }
            set
            {
                _template = value;
                RaisePropertyChanged();
            }
        }

        private RecurrenceType _recurrenceType;
        public RecurrenceType RecurrenceType
        {
            get { return _recurrenceType; }
            set
            {
                _recurrenceType = value;
                // Writes the enum as an int into the shared e-commerce recurrence attributes.
                // EcommerceAttributesMOD must already exist, which the constructor ensures, and no
                // change notification is raised for this property.
                EcommerceAttributesMOD.RecurrenceAttributesMOD.RecurrenceType = (int) value;
            }
        }

        /// <summary>
        /// Notifies the view only on a real change, so assigning the same state repeatedly, as
        /// ResetValues and ChoosePaymentMethod do, causes no extra UI refresh.
        /// </summary>
        public string ViewState
        {
            get => _viewState;
            set
            {
                if (value != _viewState)
                {
                    _viewState = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// The code inside this class writes _uniquePixTransaction directly when it creates a new
        /// Pix id, so those assignments raise no PropertyChanged. Only outside assignments through
        /// this setter notify the view.
        /// </summary>
        private string _uniquePixTransaction;
        public string UniquePixTransaction
        {
            get => _uniquePixTransaction;
            set
            {
                if (value != _uniquePixTransaction)
                {
                    _uniquePixTransaction = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// _integrator is obtained in SetInitData and again in VerifyPinpad. InitData is built once
        /// per InitializeAsync and is reused and mutated by StartTransaction before each pinpad
        /// sale, so a pinpad sale needs initialization to have finished first.
        /// </summary>
        private IIntegrator _integrator;
        private InitData InitData { get; set; }
        /// <summary>
        /// Receives the value carried by a CatastropheException. ShowCatastropheDialog uses it to
        /// choose between two dialogs, and OnCatastropheConfirmSelected sends it as the token query
        /// parameter.
        /// </summary>
        private string _catastropheURL;

        private TransactionCategoryLocalMOD _transactionCategory;
        public TransactionCategoryLocalMOD TransactionCategoryMOD
        {
            get
            {
                return _transactionCategory;
            }
            set
            {
                _transactionCategory = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Has no backing field of its own: the amount lives in NewTransactionMOD and is mirrored
        /// into RevenueMOD, so the card and revenue flows always see the same figure. For example,
        /// setting 150 makes both models hold 150.
        /// </summary>
        public decimal Value
        {
            get
            {
                return NewTransactionMOD.Value;
            }
            set
            {
                NewTransactionMOD.Value = value;
                RevenueMOD.Value = value;
                RaisePropertyChanged();
            }
        }

        private NewTransactionMOD _newTransactionMOD;
        /// <summary>
        /// Created lazily so the many setters that write into it never see null. Replacing it
        /// through the setter drops every client, brand and installment field gathered so far.
        /// </summary>
        public NewTransactionMOD NewTransactionMOD
        {
            get
            {
                if (_newTransactionMOD == null)
                {
                    _newTransactionMOD = new NewTransactionMOD();
                }
                return _newTransactionMOD;
            }
            set
            {
                _newTransactionMOD = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Writes the name into both the card model and the revenue model. A value equal to the
        /// literal CLIENT_NOT_INFORMED is ignored, so the previous name is kept and no notification
        /// fires.
        /// </summary>
        public string ClientName
        {
            get
            {
                return NewTransactionMOD.ClientName;
            }
            set
            {
                if (value != "CLIENT_NOT_INFORMED")
                {
                    NewTransactionMOD.ClientName = value;
                    RevenueMOD.ClientName = value;
                    RaisePropertyChanged();
                }
            }
        }

        private RevenueMOD _revenueMOD;
        public RevenueMOD RevenueMOD
        {
            get
            {
                if (_revenueMOD == null)
                {
                    _revenueMOD = new RevenueMOD();
                }
                return _revenueMOD;
            }
            set
            {
                _revenueMOD = value;
                RaisePropertyChanged();
            }
        }

        private RevenueReceiptMOD _revenueReceiptMOD;
        public RevenueReceiptMOD RevenueReceiptMOD
        {
            get
            {
                if (_revenueReceiptMOD == null)
                {
                    _revenueReceiptMOD = new RevenueReceiptMOD();
                }
                return _revenueReceiptMOD;
            }
            set
            {
                _revenueReceiptMOD = value;
                RaisePropertyChanged();
            }
        }

        private RevenueConfigMOD _saudeRevenueConfig;
        public RevenueConfigMOD SaudeRevenueConfig
        {
            get
            {
                return _saudeRevenueConfig;
            }
            set
            {
                _saudeRevenueConfig = value;
                RaisePropertyChanged();
            }
        }

        private List<RevenueConfigMOD> _otherProcessorList;
        public List<RevenueConfigMOD> OtherProcessorList
        {
            get
            {
                if (_otherProcessorList == null)
                {
                    _otherProcessorList = new List<RevenueConfigMOD>();
                }
                return _otherProcessorList;
            }
            set
            {
                _otherProcessorList = value;
                RaisePropertyChanged();
            }
        }

        private List<RevenueConfigMOD> _cashList;
        public List<RevenueConfigMOD> CashList
        {
            get
            {
                if (_cashList == null)
                {
                    _cashList = new List<RevenueConfigMOD>();
                }
                return _cashList;
            }
            set
            {
                _cashList = value;
                RaisePropertyChanged();
            }
        }

        private List<RevenueConfigMOD> _checkList;
        public List<RevenueConfigMOD> CheckList
        {
            get
            {
                if (_checkList == null)
                {
                    _checkList = new List<RevenueConfigMOD>();
                }
                return _checkList;
            }
            set
            {
                _checkList = value;
                RaisePropertyChanged();
            }
        }

        private List<RevenueConfigMOD> _healthInsuranceList;
        public List<RevenueConfigMOD> HealthInsuranceList
        {
            get
            {
                if (_healthInsuranceList == null)
                {
                    _healthInsuranceList = new List<RevenueConfigMOD>();
                }
                return _healthInsuranceList;
            }
            set
            {
                _healthInsuranceList = value;
                RaisePropertyChanged();
            }
        }

        private List<RevenueConfigMOD> _bankSlipList;
        public List<RevenueConfigMOD> BankSlipList
        {
            get
            {
                if (_bankSlipList == null)
                {
                    _bankSlipList = new List<RevenueConfigMOD>();
                }
                return _bankSlipList;
            }
            set
            {
                _bankSlipList = value;
                RaisePropertyChanged();
            }
        }

        public bool IsSaudeOnly
        {
            get { return _isSaudeOnly; }
            set
            {
                _isSaudeOnly = value;
                RaisePropertyChanged();
            }
        }

        private decimal _transactionValue;
        public decimal TransactionValue
        {
            get
            {
                return _transactionValue;
            }
            set
            {
                _transactionValue = value;
                RaisePropertyChanged();
            }
        }

        private List<PaymentBrandInstallmentsMOD> _creditPaymentBrandList;
        private List<PaymentBrandInstallmentsMOD> _debitPaymentBrandList;
        private ObservableCollection<PaymentBrandInstallmentsMOD> _paymentBrandCollection;
        public ObservableCollection<PaymentBrandInstallmentsMOD> PaymentBrandCollection
        {
            get
            {
                if (_paymentBrandCollection == null)
                {
                    _paymentBrandCollection = new ObservableCollection<PaymentBrandInstallmentsMOD>();
                }
                return _paymentBrandCollection;
            }
            set
            {
                _paymentBrandCollection = value;
                RaisePropertyChanged();
            }
        }

        private PaymentBrandInstallmentsMOD _selectedRevenueBrand;
        public PaymentBrandInstallmentsMOD SelectedRevenueBrand
        {
            get
            {
                return _selectedRevenueBrand;
            }
            set
            {
                // Clearing the brand also clears the revenue model's PaymentBrand. For a non-null
                // brand, Enum.Parse turns its description into the PaymentBrandEnum number and
                // throws ArgumentException when the description is not an enum name.
                _selectedRevenueBrand = value;

                _revenueMOD.PaymentBrand = null;
                if (value != null)
                {
                    _revenueMOD.PaymentBrand = (int)
                        Enum.Parse(typeof(PaymentBrandEnum), value.PaymentBrandDescription);

                    // Picking a revenue brand moves the view to the revenue-card panel. Clearing
                    // the brand leaves ViewState as it was.
                    ViewState = CardStates.RevenueCardSelected;
                }

                RaisePropertyChanged();
            }
        }

        private ObservableCollection<PaymentBrandInstallmentsMOD> _paymentBrandList;
        public ObservableCollection<PaymentBrandInstallmentsMOD> PaymentBrandList
        {
            get
            {
                if (_paymentBrandList == null)
                {
                    _paymentBrandList = new ObservableCollection<PaymentBrandInstallmentsMOD>();
                }
                return _paymentBrandList;
            }
            set
            {
                _paymentBrandList = value;
                RaisePropertyChanged();
            }
        }
        
        private string _accessToken;

        public string AccessToken
        {
            get { return _accessToken; }
            set
            {
                _accessToken = value;
            }
        }

        private PixMerchantConfigMOD _pixMerchantConfig;

        public PixMerchantConfigMOD PixMerchantConfig
        {
            get { return _pixMerchantConfig; }
            set
            {
                _pixMerchantConfig = value;
            }
        }

        private PaymentBrandInstallmentsMOD _pixPaymentOption;

        public PaymentBrandInstallmentsMOD PixPaymentOption
        {
            get
            {
                if (_pixPaymentOption == null)
                {
                    _pixPaymentOption = new PaymentBrandInstallmentsMOD();
                }

                return _pixPaymentOption;
            }
            set
            {
                _pixPaymentOption = value;
                RaisePropertyChanged();
            }
        }

        private bool _isPixSelected;

        public bool IsPixSelected
        {
            get { return _isPixSelected; }
            set
            {
                // Returning early on an unchanged value keeps the Pix reset below, which clears
                // the whole sale, from running again when the binding re-sends the same value.
                if (_isPixSelected == value)
                {
                    return;
                }

                // While Pix is not activated, selecting it opens the activation flow instead. The
                // field stays false, and raising PropertyChanged makes the bound toggle read the
                // old value and snap back.
                if (value && !IsPixActivated)
                {
                    ShowPixActivationModal();
                    RaisePropertyChanged();
                    return;
                }

                _isPixSelected = value;
                RaisePropertyChanged();
                // The credit and debit tab flags both include !_isPixSelected, so they must be
                // re-read every time Pix is toggled.
                RaisePropertyChanged(nameof(IsOnlyCreditTabSelected));
                RaisePropertyChanged(nameof(IsOnlyDebitTabSelected));

                if (_isPixSelected)
                {
                    // Choosing Pix wipes the client, brand and installment data through
                    // ResetValues before showing the Pix panel. Leaving Pix returns to Initial
                    // only when no card brand was picked in the meantime.
                    ResetValues();
                    ViewState = CardStates.PixTransaction;
                }
                else if (SelectedPaymentBrand == null)
                {
                    ViewState = CardStates.Initial;
                }
            }
        }

        private bool _showPixNextDayLiquidationMessage;

        public bool ShowPixNextDayLiquidationMessage
        {
            get { return _showPixNextDayLiquidationMessage; }
            set
            {
                if (_showPixNextDayLiquidationMessage == value)
                {
                    return;
                }
                _showPixNextDayLiquidationMessage = value;
                RaisePropertyChanged();
            }
        }

        private bool _isPixOptionVisible;

        public bool IsPixOptionVisible
        {
            get { return _isPixOptionVisible; }
            set
            {
                if (_isPixOptionVisible == value)
                {
                    return;
                }
                _isPixOptionVisible = value;
                RaisePropertyChanged();
            }
        }

        private bool _isPixActivated;

        public bool IsPixActivated
        {
            get { return _isPixActivated; }
            set
            {
                if (_isPixActivated == value)
                {
                    return;
                }
                _isPixActivated = value;
                RaisePropertyChanged();
            }
        }

        private bool _isPixActivationInProgress;
        private bool _pixMerchantConfigNotFound;

        /// <summary>
        /// Async void so that a property setter can start it. The flag ignores repeated calls while
        /// the activation dialogs are open, and the finally block clears the flag even if the flow
        /// throws.
        /// </summary>
        private async void ShowPixActivationModal()
        {
            if (_isPixActivationInProgress)
            {
                return;
            }

            _isPixActivationInProgress = true;

            try
            {
                await ShowPixActivationModalInternal();
            }
            finally
            {
                _isPixActivationInProgress = false;
            }
        }

        private PaymentBrandInstallmentsMOD _selectedPaymentBrand;
        public PaymentBrandInstallmentsMOD SelectedPaymentBrand
        {
            get
            {
                return _selectedPaymentBrand;
            }
            set
            {
                _selectedPaymentBrand = value;
                // Validate receives null as well when the selection is cleared, for example from
                // ResetValues, so the e-commerce attributes are re-validated on every change.
                EcommerceAttributesMOD.Validate(value);
                RaisePropertyChanged();
                if (value != null)
                {
                    // A card brand and Pix are mutually exclusive: picking a brand turns Pix off
                    // before ShowInstallments rebuilds the installment list for the new brand.
                    IsPixSelected = false;
                    ShowInstallments();
                }
            }
        }

        private List<string> _toReceiveList;
        public List<string> ToReceiveList
        {
            get
            {
                if (_toReceiveList == null)
                {
                    _toReceiveList = new List<string>();
                }

                return _toReceiveList;
            }
            set => _toReceiveList = value;
        }

        private InstallmentsMOD _recurrenceInstallment;
        public InstallmentsMOD RecurrenceInstallment
        {
            get
            {
                return _recurrenceInstallment;
            }
            set
            {
                _recurrenceInstallment = value;
                RaisePropertyChanged();
            }
        }

        private ObservableCollection<InstallmentsMOD> _installmentValues;
        public ObservableCollection<InstallmentsMOD> InstallmentValues
        {
            get
            {
                if (_installmentValues == null)
                {
                    _installmentValues = new ObservableCollection<InstallmentsMOD>();
                }
                return _installmentValues;
            }
            set
            {
                _installmentValues = value;
                RaisePropertyChanged();
            }
        }

        private InstallmentsMOD _selectedInstallment;
        public InstallmentsMOD SelectedInstallment
        {
            get
            {
                return _selectedInstallment;
            }
            set
            {
                _selectedInstallment = value;
                // A null selection, as from ResetValues, stores nothing and raises no
                // notification. The installment number and value in NewTransactionMOD are cleared
                // separately by ResetValues and ShowInstallments.
                if (value != null)
                {
                    NewTransactionMOD.InstallmentNumber = _selectedInstallment.InstallmentNumber;
                    NewTransactionMOD.InstallmentValue = _selectedInstallment.Value;
                    ChangeViewState();
                    // A recurrence installment carries its own acquirer and CppbatId. These
                    // overwrite the brand-level values that ShowInstallments copied into
                    // NewTransactionMOD a moment earlier.
                    if (SelectedInstallment.IsRecurrence)
                    {
                        NewTransactionMOD.AcquirerID = SelectedInstallment.AcquirerId;
                        NewTransactionMOD.CppbatId = SelectedInstallment.CppbatId;
                    }
                    EcommerceAttributesMOD.RecurrenceAttributesMOD.Validate(value);
                    RaisePropertyChanged();
                }
            }
        }

        private bool _isRecurrence;
        public bool IsRecurrence
        {
            get { return _isRecurrence; }
            set { _isRecurrence = value; RaisePropertyChanged(); }
        }

        public bool IsCredit
        {
            get { return _isCredit; }
            set { SetIsCredit(value); }
        }

        /// <summary>
        /// Setting false is ignored, because the view clears the other tab's flag as well.
        /// Re-selecting the current credit tab still runs ChoosePaymentMethod, which turns Pix off
        /// and shows the credit list again.
        /// </summary>
        public bool IsOnlyCreditTabSelected
        {
            get { return _isCredit && !_isPixSelected; }
            set
            {
                if (!value) return;
                if (_isCredit)
                {
                    ChoosePaymentMethod();
                    return;
                }
                SetIsCredit(true);
            }
        }

        public bool IsOnlyDebitTabSelected
        {
            // Mirror of the credit tab flag: true only for debit when Pix is not selected.
            // Re-selecting debit while already on debit refreshes the list through
            // ChoosePaymentMethod.
            get { return !_isCredit && !_isPixSelected; }
            set
            {
                if (!value) return;
                if (!_isCredit)
                {
                    ChoosePaymentMethod();
                    return;
                }
                SetIsCredit(false);
            }
        }

        public bool IsRevenueCredit
        {
            get { return _isRevenueCredit; }
            set
            {
                // Only a real switch between credit and debit sends the view back to Initial. The
                // brand list is rebuilt and the revenue brand cleared even when the same value is
                // assigned again.
                if (value != _isRevenueCredit)
                {
                    ViewState = CardStates.Initial;
                }

                _isRevenueCredit = value; RaisePropertyChanged(); ChangeBrandsList();
            }
        }

        /// <summary>
        /// Clears the revenue brand first, which also nulls RevenueMOD.PaymentBrand. It then wraps
        /// a fresh collection around the fixed credit or debit catalog, so the view never holds a
        /// list that still shows a stale selection.
        /// </summary>
        private void ChangeBrandsList()
        {
            SelectedRevenueBrand = null;
            if (IsRevenueCredit)
            {
                PaymentBrandCollection = new ObservableCollection<PaymentBrandInstallmentsMOD>(_creditPaymentBrandList);
                return;
            }
            PaymentBrandCollection = new ObservableCollection<PaymentBrandInstallmentsMOD>(_debitPaymentBrandList);
        }

        /// <summary>
        /// forceUpdate re-raises the notifications and re-runs ChoosePaymentMethod even when the
        /// mode is unchanged. CreatePaymentBrandsList and SelectPaymentBrand need this to refresh
        /// PaymentBrandList after the per-sale brand lists were refilled.
        /// </summary>
        private void SetIsCredit(bool value, bool forceUpdate = false)
        {
            if (_isCredit == value && !forceUpdate) return;

            _isCredit = value;
            RaisePropertyChanged(nameof(IsCredit));
            RaisePropertyChanged(nameof(IsOnlyCreditTabSelected));
            RaisePropertyChanged(nameof(IsOnlyDebitTabSelected));
            ChoosePaymentMethod();
        }
        public bool EnabledCreditRadio
        {
            get { return _enabledCreditRadio; }
            set { _enabledCreditRadio = value; RaisePropertyChanged(); }
        }

        public bool EnabledDebitRadio
        {
            get { return _enabledDebitRadio; }
            set { _enabledDebitRadio = value; RaisePropertyChanged(); }
        }

        public bool CanFinalize
        {
            get { return _canFinalize; }
            set { _canFinalize = value; RaisePropertyChanged(); }
        }
        private bool _loadingBrands;
        public bool LoadingBrands
        {
            get { return _loadingBrands; }
            set { _loadingBrands = value; RaisePropertyChanged(); }
        }

        private RemoteTransactionMOD _remoteTransaction;
        public RemoteTransactionMOD RemoteTransaction
        {
            get => _remoteTransaction;
            set
            {
                // Assigning null, as ClearSale does, turns remote mode off and allows installments
                // to change again. A remote transaction keeps installments locked when its own
                // InstallmentsCanChange is false.
                _remoteTransaction = value;
                IsRemoteTransaction = _remoteTransaction != null;
                InstallmentsCanChange = _remoteTransaction == null || _remoteTransaction.InstallmentsCanChange;
            }
        }

        private bool _isRemoteTransaction;
        public bool IsRemoteTransaction {
            get => _isRemoteTransaction;
            private set { _isRemoteTransaction = value; RaisePropertyChanged(); }
        }

        public bool InstallmentsCanChange {
            get => _installmentsCanChange;
            private set { _installmentsCanChange = value; RaisePropertyChanged(); }
        }

        private bool _isSaudeSelected;
        public bool IsSaudeSelected
        {
            get { return _isSaudeSelected; }
            set { _isSaudeSelected = value; RaisePropertyChanged(); }
        }

        private string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// Start of the window shown for revenue lookups. After the 15th it is today minus 15 days,
        /// otherwise the first of the month. On day 20 it is day 5, on day 16 it is day 1, and on
        /// day 10 it is day 1.
        /// </summary>
        public DateTime StartOfRevenuePeriod
        {
            get
            {
                var today = DateTime.Today.StartOfDay();
                if (today.Day > 15)
                    return today.AddDays(-15);
                return new DateTime(today.Year, today.Month, 1);
            }
        }

        public DateTime EndOfToday
        {
            get
            {
                return DateTime.Now.EndOfDay();
            }
        }

        /// <summary>
        /// Resolved from the service locator on every access instead of being stored, so each
        /// dialog call uses the coordinator currently registered.
        /// </summary>
        public IDialogCoordinator DialogCoordinator
        {
            get
            {
                return ServiceLocator.Current.GetInstance<IDialogCoordinator>();
            }
        }

        /// <summary>
        /// The running InitializeAsync task, replaced on every navigation. CardTabSelected and
        /// OnNavigatedToAsync await it so brand loading cannot overlap with setup.
        /// </summary>
        public virtual Task Initialization { get; private set; }


        private bool _isCatalogTransaction = false;
        public bool IsCatalogTransaction
        {
            get { return _isCatalogTransaction; }
            private set { _isCatalogTransaction = value; RaisePropertyChanged(); }
        }

        private List<CatalogItemValueMOD> _catalogItemValues;
        public List<CatalogItemValueMOD> CatalogItemValues
        {
            get => _catalogItemValues;
            set
            {
                _catalogItemValues = value;
                // The item total is added to whatever Value already holds, so Initialize's
                // adjustment for other values and discount is kept. A copy of the list goes into
                // the transaction model, and catalog mode turns on once a list is set.
                Value += _catalogItemValues.Sum(catalogItemValue => catalogItemValue.Value);
                NewTransactionMOD.CatalogItemValues = new List<CatalogItemValueMOD>(_catalogItemValues);
                IsCatalogTransaction = _catalogItemValues != null;
            }
        }

        public List<SplitPaymentDataMOD> SplitPaymentsData { get; set; }

        public NewSaleVM(IUserREP userREP, IPixServiceREP pixServiceREP, ITransactionREP transactionREP,
            IRevenueREP revenueREP, ISplitPaymentDataREP splitPaymentDataREP, INavigationService navigationService,
            IPropertiesHelper propertiesHelper, IOfflineBuffer offlineBuffer, IPixTransactionStatusService pixTransactionStatusService)
        {
            this._userREP = userREP;
            this._pixServiceREP = pixServiceREP;
            this._revenueREP = revenueREP;
            this._transactionREP = transactionREP;
            this._splitPaymentDataREP = splitPaymentDataREP;
            _navigationService = navigationService;
            _propertiesHelper = propertiesHelper;
            _offlineBuffer = offlineBuffer;
            _pixTransactionStatusService = pixTransactionStatusService;
            // The template is read once at construction and stays fixed for the life of this view
            // model.
            Template = TemplateHelper.GetTemplate();

            OnCardTabSelected = new Command(async () => await CardTabSelected());
            ValueTextChanged = new RelayCommand(ValueChanged);
            StartTransactionCommand = new Command(async () => await StartTransaction());
            StartPixTransactionCommand = new Command(async () => await StartPixTransaction());
            StartRevenueCommand = new Command(StartRevenue);
            OnToReceiveClick = new RelayCommand(ShowToReceive);
            OnToReceiveOKClick = new Command(CloseToReceive);
            OnTryAgainClick = new Command(async () => await InitializeAsync());
            ErrorOkCommand = new Command(OnCatastropheCancelSelected);
            OnlinePaymentCommand = new Command(OnCatastropheConfirmSelected);
            TryAgainCommand = new Command(OnCatastropheCancelSelected);
            OnTabChanged = new RelayCommand<string>(TabChanged);
            StartReceiptCommand = new Command(StartReceipt);
            OpenReceiptDialogCommand = new Command(OpenReceiptDialog);
            CloseDialogCommand = new Command(CloseReceiptDialog);
            AbortRemoteTransactionCommand = new Command(AbortRemoteTransaction);

            // Created before anything can reach the SelectedPaymentBrand, SelectedInstallment or
            // RecurrenceType setters, all of which write into it without a null check.
            EcommerceAttributesMOD = new EcommerceAttributesMOD();

            // Fills the revenue brand catalog and shows its credit brands first, matching
            // _isRevenueCredit's initial true. The Pix option is built once here and never depends
            // on server data.
            InitializeAllBrands();
            InitializePixPaymentOption();
        }

        private void InitializePixPaymentOption()
        {
            PixPaymentOption = new PaymentBrandInstallmentsMOD
            {
                PaymentBrandDescription = PaymentBrandEnum.PIX.ToString(),
                PaymentBrandDescriptionForView = "Pix",
                IsEcommerce = false
            };
        }

        /// <summary>
        /// The remote sale fixes the amount. The RemoteTransaction setter also sets
        /// IsRemoteTransaction and InstallmentsCanChange, which InitializeAsync later reads.
        /// </summary>
        private void Initialize(RemoteTransactionMOD remoteTransaction)
        {
            RemoteTransaction = remoteTransaction;
            Value = RemoteTransaction.Value;
        }

        private void Initialize(List<CatalogItemValueMOD> catalogItemValues, decimal otherValues = 0, decimal discount = 0)
        {
            // Other values and the discount are applied before the item total is added. With items
            // worth 100 and 50, other values of 10 and a discount of 20, Value goes 0 → -10 → 140,
            // and the discount is also recorded separately.
            Value += otherValues - discount;
            NewTransactionMOD.Discount = discount;
            CatalogItemValues = catalogItemValues;

            // Only catalog sales get a return command, which navigates back to the page that
            // opened the sale.
            OnReturnClick = new Command(() =>
            {
                _navigationService.GoBack();
            });
        }

        public async Task StartPollPixTransactionStatus()
        {
            // Polls with the current Pix id and passes this instance, so status changes come back
            // through the IShowPixTransactionFeedback methods below.
            await _pixTransactionStatusService.PollPixTransactionStatus(_uniquePixTransaction, this);
        }

        public async Task StopPollPixTransactionStatus()
        {
            await _pixTransactionStatusService.StopPollPixTransactionStatus();
        }

        /// <summary>
        /// Runs the whole setup in a fixed order. Catalog split data comes first, then the access
        /// token and Pix config, then merchant setup feeding SetupInitData before SetInitData.
        /// After that come the optional pinpad check, pending offline transactions, brand pricing
        /// and finally remote-sale preselection.
        /// </summary>
        public async Task InitializeAsync()
        {
            try
            {
                ViewState = CardStates.Busy;
                if (CatalogItemValues != null && CatalogItemValues.Count > 0)
                {
                    try
                    {
                        // Split data exists only for catalog sales. If it cannot be loaded, the
                        // user is sent back to the catalog instead of continuing with an
                        // incomplete sale.
                        SplitPaymentsData = await _splitPaymentDataREP.GetSplitPaymentData(CatalogItemValues);
                        NewTransactionMOD.SplitPaymentsData = SplitPaymentsData;
                    }
                    catch
                    {
                        await DialogCoordinator.ShowMessageAsync(this, TranslationHelper.GetUIString(MessagesEnum.Error),
                            TranslationHelper.GetUIString(MessagesEnum.UnexpectedRequestErrorTryAgain));
                        _navigationService.NavigateTo<CatalogVM>(null);
                        return;
                    }
                }

                // A failed token lookup yields null. GetPixMerchantConfigAsync then returns null
                // as well, which leaves Pix shown but not activated.
                AccessToken = await GetAccessTokenAsync();

                PixMerchantConfig = await GetPixMerchantConfigAsync(AccessToken);
                SetPixOptionVisibility();
                SetShowPixNextDayLiquidationMessage();

                var tlsToken = _propertiesHelper.TlsToken;
                // The setup request is told to use its cache only when no TLS token has been
                // stored yet. SetupInitData saves a token, so later runs of this method ask with
                // caching off.
                bool useCache = string.IsNullOrEmpty(tlsToken);
                RequestResponse<SetupMOD> result = await _userREP.GetSetupDataAsync(useCache);
                SetupInitData(result.Response);
                await SetInitData(result.Response);

                if (TalbeDex.UI.Windows.Properties.Settings.Default.VerifyPinpad)
                {
                    await VerifyPinpad();
                }

                // Pending offline transactions are resolved before any new sale starts. When
                // several come back, only the first one's result is shown to the user.
                List<TransactionBufferDataDTO> transactions = await _offlineBuffer.ResolvePendencies();
                if (transactions.Any())
                {
                    await ShowPendencyResult(transactions.First());
                }

                ViewState = CardStates.Initial;
                // Brands are priced only for a positive amount, for example one preset by a
                // catalog or remote sale. TransactionValue records the priced amount so
                // CardTabSelected can skip an identical reload.
                if (this.Value > 0)
                {
                    ViewState = CardStates.Busy;
                    PaymentBrandsInstallmentsValuesMOD paymentBrandsInstallmentsValue =
                        await GetPaymentBrandsInstallmentsValueAsync(Value);
                    CreatePaymentBrandsList(paymentBrandsInstallmentsValue.PinpadDto,
                        paymentBrandsInstallmentsValue.EcommerceDto);
                    ViewState = CardStates.Initial;
                    IsSaudeSelected = true;
                    TransactionValue = this.Value;
                }

                if (RemoteTransaction != null)
                {
                    // ClientName goes through its setter so the revenue model gets the name too.
                    // The other client fields and the remote id are written straight into the
                    // transaction model.
                    ClientName = RemoteTransaction.ClientName;
                    NewTransactionMOD.ClientDocument = RemoteTransaction.ClientDocument;
                    NewTransactionMOD.ClientEmail = RemoteTransaction.ClientEmail;
                    NewTransactionMOD.ClientPhone = RemoteTransaction.ClientPhone;
                    NewTransactionMOD.RemoteTransactionId = RemoteTransaction.Id;
                    SplitPaymentsData = RemoteTransaction.Splits;
                    NewTransactionMOD.SplitPaymentsData = SplitPaymentsData;
                    // The brand must be selected before the installment number, because selecting
                    // a brand rebuilds InstallmentValues, the list SelectInstallmentsNumber
                    // searches.
                    SelectPaymentBrand(RemoteTransaction.PaymentBrand);
                    SelectInstallmentsNumber(RemoteTransaction.InstallmentsNumber);
                    // The radios are AND-ed with InstallmentsCanChange, so a radio already
                    // disabled for having no brands stays disabled, and a locked remote sale
                    // disables both.
                    EnabledCreditRadio = EnabledCreditRadio && InstallmentsCanChange;
                    EnabledDebitRadio = EnabledDebitRadio && InstallmentsCanChange;

                    // A remote sale that names both a brand and an installment count is started
                    // straight away without further input from the user.
                    if (SelectedPaymentBrand != null && RemoteTransaction.InstallmentsNumber > 0)
                    {
                        await StartTransaction();
                    }
                }
            }
            catch (RetryException ex)
            {
                // RetryException, thrown for instance when the user cancels the pinpad check, puts
                // the screen in the Error state, whose try-again command re-runs this method.
                log.Error(ex);
                ErrorMessage = TranslationHelper.GetUIString(ex.Message);
                ViewState = CardStates.Error;
            }
            catch (UnauthorizedAccessException ex)
            {
                log.Warn(ex);
                // Unauthorized errors are handed to the shared HTTP helper and the sale is left as
                // it is.
                HttpHelper.HandleUnauthorizedError(ex);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                string message = TranslationHelper.GetUIString(ex.Message);
                // Any other failure shows a dialog and clears the sale. Remote sales get an extra
                // line with retry guidance appended after the translated error text.
                if (IsRemoteTransaction)
                {
                    message += "\n";
                    message += TranslationHelper.GetUIString(MessagesEnum.RemoteTransactionErrorTryAgain);
                }
                MessengerInstance.Send(new CustomDialogMessage<string>(
                    message,
                    TranslationHelper.GetUIString(MessagesEnum.Error), this));
                ClearSale();
            }
        }

        /// <summary>
        /// Zero or a negative number means no installment was requested, and the default first
        /// installment chosen by ShowInstallments stays selected.
        /// </summary>
        private void SelectInstallmentsNumber(int installmentsNumber)
        {
            if (installmentsNumber > 0)
            {
                try
                {
                    // Single throws InvalidOperationException when no installment, or more than
                    // one, has that number. That error is rethrown as an ApplicationException with
                    // a translated message and lands in InitializeAsync's generic handler.
                    SelectedInstallment = InstallmentValues.Single(installment =>
                        installment.InstallmentNumber.Equals(installmentsNumber));
                }
                catch (InvalidOperationException ioe)
                {
                    throw new ApplicationException(TranslationHelper.GetUIString(MessagesEnum.UnavailableInstallmentsNumber.ToString()), ioe);
                }
            }
        }

        private void SelectPaymentBrand(string paymentBrandName)
        {
            if (paymentBrandName == null)
                return;

            // The name must parse as a PaymentBrandEnum, and its IsDebit attribute decides the
            // mode. The forced SetIsCredit refills PaymentBrandList with the matching per-sale
            // list, which the lookup below then searches by exact description.
            if (Enum.TryParse(paymentBrandName, out PaymentBrandEnum parsedPaymentBrand))
            {
                var isDebit = parsedPaymentBrand.GetAttributeValue<IsDebit, Boolean>(attribute => attribute.Debit);
                SetIsCredit(!isDebit, true);
                try
                {
                    SelectedPaymentBrand = PaymentBrandList.Single(paymentBrand => paymentBrand.PaymentBrandDescription.Equals(paymentBrandName));
                }
                catch (InvalidOperationException ioe)
                {
                    throw new ApplicationException(string.Format(TranslationHelper.GetUIString(MessagesEnum.UnavailablePaymentBrand.ToString()), paymentBrandName), ioe);
                }
            }
            else
            {
                throw new ApplicationException(string.Format(TranslationHelper.GetUIString(MessagesEnum.UnknownPaymentBrand.ToString()), paymentBrandName));
            }
        }

        private void InitializeAllBrands()
        {
            // These catalog lists feed only the revenue brand picker. The card tabs use the
            // server-priced lists that CreatePaymentBrandsList builds.
            _creditPaymentBrandList = PaymentBrandEnumHelper.getCreditPaymentBrands();
            _debitPaymentBrandList = PaymentBrandEnumHelper.getDebitPaymentBrands();
            PaymentBrandCollection = new ObservableCollection<PaymentBrandInstallmentsMOD>(_creditPaymentBrandList);
        }

        private void SetupInitData(SetupMOD setup)
        {
            // Merchant settings are pushed into the shared properties helper, so later steps read
            // them from there: SetInitData reads Integrator and TlsToken, and InitializeAsync
            // checks TlsToken to decide on caching.
            _propertiesHelper.PendingActivation = setup.PendingActivation;
            _propertiesHelper.Integrator = (IntegratorEnum)setup.Integrator;
            _propertiesHelper.VespaguePass = setup.VespaguePass;
            _propertiesHelper.VespagueUser = setup.VespagueUser;
            _propertiesHelper.CompanyBillDescription = setup.CompanyBillDescription;
            _propertiesHelper.HasTypedSale = setup.HasTypedSale;
            _propertiesHelper.BillName = setup.BillName;
            _propertiesHelper.TerminalId = setup.SitefTerminalId;
            _propertiesHelper.TlsToken = setup.TlsToken;

            this.TransactionCategoryMOD = setup.TransactionCategory;
            // A merchant without a category-3 config gets null here.
            SaudeRevenueConfig = setup.RevenueConfigs.Where(revenueConfig => revenueConfig.RevenueCategory == (int)RevenueCategoryEnum.SaudeService).FirstOrDefault();
            // Revenue configs are split by category into one list per revenue tab. TabChanged
            // takes the first entry of the check, cash and bank-slip lists.
            OtherProcessorList = setup.RevenueConfigs.Where(revenueConfig => revenueConfig.RevenueCategory == (int)RevenueCategoryEnum.OtherProcessor).ToList();
            CashList = setup.RevenueConfigs.Where(revenueConfig => revenueConfig.RevenueCategory == (int)RevenueCategoryEnum.Cash).ToList();
            CheckList = setup.RevenueConfigs.Where(revenueConfig => revenueConfig.RevenueCategory == (int)RevenueCategoryEnum.Check).ToList();
            HealthInsuranceList = setup.RevenueConfigs.Where(revenueConfig => revenueConfig.RevenueCategory == (int)RevenueCategoryEnum.HealthInsurance).ToList();
            BankSlipList = setup.RevenueConfigs.Where(revenueConfig => revenueConfig.RevenueCategory == (int)RevenueCategoryEnum.BankSlip).ToList();
            // True only when a Saude config exists and every other revenue category is empty. A
            // merchant with just a Saude config and one cash config gets false.
            IsSaudeOnly = SaudeRevenueConfig != null && OtherProcessorList.Count == 0 && CashList.Count == 0 && CheckList.Count == 0 && HealthInsuranceList.Count == 0 && BankSlipList.Count == 0;
        }

        /// <summary>
        /// Must run after SetupInitData, because TlsToken is read back from the properties helper
        /// that SetupInitData has just written. Host comes from the local application setting,
        /// while every other connection field comes from the server setup.
        /// </summary>
        private async Task SetInitData(SetupMOD setup)
        {
            InitData = new InitData
            {
                Host = TalbeDex.UI.Windows.Properties.Settings.Default.IntegratorClientAddress,
                Port = setup.IntegratorClientPort,
                ServerHost = setup.IntegratorServerAddress,
                ServerPort = setup.IntegratorServerPort,
                StoreId = setup.SitefStoreId,
                TerminalId = setup.SitefTerminalId,
                FantasyName = setup.SubAcquirerSetupDataDto.FantasyName,
                Address = setup.SubAcquirerSetupDataDto.Address,
                City = setup.SubAcquirerSetupDataDto.City,
                Uf = setup.SubAcquirerSetupDataDto.Uf,
                Country = setup.SubAcquirerSetupDataDto.Country,
                ZipCode = setup.SubAcquirerSetupDataDto.ZipCode,
                MCC = setup.SubAcquirerSetupDataDto.Mcc,
                Document = setup.SubAcquirerSetupDataDto.Document,
                Phone = setup.SubAcquirerSetupDataDto.Phone,
                SubAcquirerDataId = setup.SubAcquirerSetupDataDto.Id,
                Email = setup.SubAcquirerSetupDataDto.Email,
                FullMerchantName = setup.SubAcquirerSetupDataDto.FullMerchantName,
                MerchantType = setup.SubAcquirerSetupDataDto.Type,
                MerchantCode = setup.SubAcquirerSetupDataDto.MerchantCode,
                IsSubMerchant = setup.IsSubMerchantBool,
                TlsToken = _propertiesHelper.TlsToken
            };

            _integrator = IntegratorManager.Instance.GetIntegrator(_propertiesHelper.Integrator);
            // Configure runs on a worker thread so the UI stays responsive. Its result is not
            // inspected here, but StartTransaction configures again with the acquirer and checks
            // that result.
            await Task.Run(() => _integrator.Configure(InitData));
        }

        /// <summary>
        /// Repeats the pinpad check until it succeeds. Try again waits one second before the next
        /// check, Restart asks the application to restart, and Cancel throws RetryException, which
        /// ends initialization in the Error state.
        /// </summary>
        private async Task VerifyPinpad()
        {
            _integrator = IntegratorManager.Instance.GetIntegrator(_propertiesHelper.Integrator);
            bool succeeded = false;
            while (!succeeded)
            {
                IntegratorResult result = await Task.Run(() => _integrator.VerifyPinPad());
                if (result.Status == OperationStatusEnum.Success)
                {
                    succeeded = true;
                }
                else
                {
                    MessageDialogResult response = await DialogCoordinator.ShowMessageAsync(this,
                        TranslationHelper.GetUIString(MessagesEnum.Error),
                        TranslationHelper.GetUIString(result.Message), MessageDialogStyle.AffirmativeAndNegativeAndSingleAuxiliary, new MetroDialogSettings
                        {
                            AffirmativeButtonText = TranslationHelper.GetUIString(MessagesEnum.TryAgain),
                            NegativeButtonText = TranslationHelper.GetUIString(MessagesEnum.Restart),
                            FirstAuxiliaryButtonText = TranslationHelper.GetUIString(MessagesEnum.Cancel)
                        });
                    if (MessageDialogResult.FirstAuxiliary.Equals(response))
                    {
                        // The message key is passed as the exception text, and InitializeAsync
                        // translates it into the text shown on the error panel.
                        throw new RetryException(MessagesEnum.PinPadError.ToString());
                    }
                    if (MessageDialogResult.Negative.Equals(response))
                    {
                        (Application.Current as App).Restart(false);
                    }
                    else
                    {
                        await Task.Delay(1000);
                    }
                }
            }
        }

        private async Task ShowPendencyResult(TransactionBufferDataDTO transaction)
        {
            // The offline buffer builds the message for the transaction, so this method only
            // supplies the dialog title.
            var message = _offlineBuffer.Message(transaction);
            var title = TranslationHelper.GetUIString(MessagesEnum.PendingTransactionResolution);
            await DialogCoordinator.ShowMessageAsync(this, title, message);
        }

        private void AbortRemoteTransaction()
        {
            // Clears the sale before closing the main window, so no remote id or value is left
            // behind if the view model is reused.
            ClearSale();
            Application.Current.MainWindow.Close();
        }

        private void ClearSale()
        {
            // Setting Value to zero also zeroes the revenue amount. Clearing RemoteTransaction
            // unlocks installments, and ResetValues clears the client and brand data before the
            // view returns to Initial.
            Value = decimal.Zero;
            RemoteTransaction = null;
            NewTransactionMOD.RemoteTransactionId = null;
            ResetValues();
            ViewState = CardStates.Initial;
        }

        private void ValueChanged()
        {
            // Any edit of the amount invalidates the chosen brand and installments, because their
            // prices depend on the value. New prices are loaded when the card tab is selected
            // again.
            ResetValues();
            ViewState = CardStates.Initial;
        }

        /// <summary>
        /// The setters used here carry side effects. ClientName empties both models,
        /// IsRevenueCredit rebuilds the revenue brands, and SelectedPaymentBrand = null
        /// re-validates the e-commerce attributes. The radios are re-enabled here, the only reset
        /// of the disabling done in CreatePaymentBrandsList.
        /// </summary>
        private void ResetValues()
        {
            NewTransactionMOD.ClientEmail = string.Empty;
            ClientName = string.Empty;
            NewTransactionMOD.ClientDocument = string.Empty;
            NewTransactionMOD.ClientPhone = string.Empty;
            NewTransactionMOD.InstallmentNumber = 0;
            NewTransactionMOD.InstallmentValue = decimal.Zero;
            NewTransactionMOD.Type = string.Empty;
            RevenueMOD.ResetInstallments();
            IsRevenueCredit = true;
            SelectedInstallment = null;
            IsRecurrence = false;
            SelectedPaymentBrand = null;
            TransactionValue = decimal.Zero;
            EnabledCreditRadio = true;
            EnabledDebitRadio = true;
        }

        private async Task<PaymentBrandsInstallmentsValuesMOD> GetPaymentBrandsInstallmentsValueAsync(decimal value)
        {
            // The value is sent with two decimals and an invariant point, so 1234.5 becomes
            // "1234.50" whatever the user's culture is.
            LoadingBrands = true;
            // LoadingBrands is reset when the request returns or throws.
            RequestResponse<PaymentBrandsInstallmentsValuesMOD> result;
            try
            {
                result = await _transactionREP.GetPaymentBrandsInstallmentsValue(
                    value.ToString("F2", CultureInfo.InvariantCulture));
            }
            finally
            {
                LoadingBrands = false;
            }
            // bool.Parse accepts only true or false text, ignoring case, and throws
            // FormatException otherwise. When catastrophe mode is on, the URL travels inside
            // CatastropheException to CardTabSelected.
            if (bool.Parse(result.Response.CatastropheModeOn))
            {
                throw new CatastropheException(MessagesEnum.TransactionsTemporarilyDisabled.ToString(),
                    result.Response.CatastropheURL);
            }

            return result.Response;
        }

        private async Task CardTabSelected()
        {
            // Waits for any running initialization first, then skips the reload when no amount is
            // set or when brands were already priced for this exact amount.
            await Initialization;
            if (NewTransactionMOD.Value == decimal.Zero || NewTransactionMOD.Value == this.TransactionValue)
                return;

            try
            {
                IsSaudeSelected = true;
                ViewState = CardStates.Initial;
                PaymentBrandsInstallmentsValuesMOD paymentBrandsInstallmentsValue =
                    await GetPaymentBrandsInstallmentsValueAsync(NewTransactionMOD.Value);
                // The old brand list is cleared before the new one is built. TransactionValue
                // records the amount now priced for the skip check above.
                PaymentBrandList.Clear();
                this.TransactionValue = NewTransactionMOD.Value;
                CreatePaymentBrandsList(paymentBrandsInstallmentsValue.PinpadDto,
                    paymentBrandsInstallmentsValue.EcommerceDto);
            }
            catch (UnauthorizedAccessException ex)
            {
                HttpHelper.HandleUnauthorizedError(ex);
            }
            catch (CatastropheException exception)
            {
                // In catastrophe mode the card option is turned off and a dialog offering the
                // online alternative or an error is shown, depending on whether a URL came back.
                IsSaudeSelected = false;
                _catastropheURL = exception.CatastropheUrl;
                ShowCatastropheDialog();
            }
            catch (Exception exception)
            {
                IsSaudeSelected = false;
                await DialogCoordinator.ShowMessageAsync(this, TranslationHelper.GetUIString(MessagesEnum.Error),
                    TranslationHelper.GetUIString(exception.Message));
            }
        }

        /// <summary>
        /// A non-null value from the catastrophe response opens the CatastropheWindow, whose
        /// confirm command uses that value. Without it, a plain error dialog shows the
        /// transactions-disabled message.
        /// </summary>
        private void ShowCatastropheDialog()
        {
            BaseMetroDialog dialog;
            if (_catastropheURL != null)
            {
                dialog = new CatastropheWindow(this);
            }
            else
            {
                ErrorMessage = TranslationHelper.GetUIString(MessagesEnum.TransactionsTemporarilyDisabled);
                dialog = new ErrorDialog(this);
            }

            MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(dialog, null, this));
        }

        /// <summary>
        /// Rebuilds the per-sale credit and debit lists from scratch. Pinpad brands whose
        /// description is not a PaymentBrandEnum name are skipped, and a pinpad brand that is
        /// neither credit nor debit is skipped as well.
        /// </summary>
        private void CreatePaymentBrandsList(List<PaymentBrandInstallmentsMOD> pinpadBrandList,
            List<PaymentBrandInstallmentsMOD> ecommerceBrandList)
        {
            _creditBrandList.Clear();
            _debitBrandList.Clear();
            foreach (PaymentBrandInstallmentsMOD paymentBrand in pinpadBrandList)
            {
                if (Enum.IsDefined(typeof(PaymentBrandEnum), paymentBrand.PaymentBrandDescription))
                {
                    if (paymentBrand.isCredit())
                    {
                        paymentBrand.IsEcommerce = false;
                        _creditBrandList.Add(paymentBrand);
                    }
                    else if (paymentBrand.isDebit())
                    {
                        paymentBrand.IsEcommerce = false;
                        _debitBrandList.Add(paymentBrand);
                    }
                }
            }

            // Every e-commerce brand goes on the credit list and is flagged IsEcommerce, which
            // later routes its sale through the e-commerce dialog.
            foreach (PaymentBrandInstallmentsMOD paymentBrand in ecommerceBrandList)
            {
                paymentBrand.IsEcommerce = true;
                _creditBrandList.Add(paymentBrand);
            }

            // An empty list disables its radio. Nothing here re-enables a radio, only ResetValues
            // does.
            if (_creditBrandList.Count == 0) EnabledCreditRadio = false;
            if (_debitBrandList.Count == 0) EnabledDebitRadio = false;

            // Forces a refresh into credit mode when credit brands exist, otherwise into debit
            // mode. With no credit brands and three debit brands, the debit list is shown.
            SetIsCredit(EnabledCreditRadio, true);
        }

        /// <summary>
        /// Leaving Pix comes first, so that the brand list and Initial state set below are not
        /// overwritten by the Pix toggle. A new collection is created each time, so the view drops
        /// any old selection.
        /// </summary>
        private void ChoosePaymentMethod()
        {
            if (IsPixSelected)
            {
                IsPixSelected = false;
            }

            if (IsCredit)
            {
                PaymentBrandList = new ObservableCollection<PaymentBrandInstallmentsMOD>(_creditBrandList);
            }
            else
            {
                PaymentBrandList = new ObservableCollection<PaymentBrandInstallmentsMOD>(_debitBrandList);
            }

            ViewState = CardStates.Initial;
        }

        private void ShowInstallments()
        {
            // Clears the previous installment choice before copying the brand's routing fields
            // (type, CppbatId, acquirer, bill name) that the integrator or e-commerce flow needs.
            NewTransactionMOD.InstallmentNumber = 0;
            NewTransactionMOD.InstallmentValue = decimal.Zero;
            InstallmentValues.Clear();

            NewTransactionMOD.PaymentBrandDescription = SelectedPaymentBrand.PaymentBrandDescription;
            NewTransactionMOD.Type = SelectedPaymentBrand.Type;
            NewTransactionMOD.CppbatId = SelectedPaymentBrand.CppbatId;
            NewTransactionMOD.AcquirerID = SelectedPaymentBrand.AcquirerId;
            NewTransactionMOD.PvBillName = SelectedPaymentBrand.PvBillName;

            for (int i = 0; i < SelectedPaymentBrand.Installments.Count; i++)
            {
                InstallmentsMOD installment = SelectedPaymentBrand.Installments[i];
                // Installments are numbered by position starting at 1. Customer interest is kept
                // only for credit brands, so a debit brand always shows zero interest.
                decimal customerInterest = SelectedPaymentBrand.isCredit()
                    ? installment.CustomerInterest
                    : decimal.Zero;
                InstallmentValues.Add(new InstallmentsMOD
                {
                    InstallmentNumber = i + 1,
                    Value = installment.Value,
                    CustomerInterest = customerInterest
                });
            }

            // For brands with recurrence, the brand's own recurrence installment is exposed and
            // flagged IsRecurrence. That flag later sends the sale to the e-commerce path.
            if (SelectedPaymentBrand.RecurrenceEnabled)
            {
                RecurrenceInstallment = new InstallmentsMOD();
                RecurrenceInstallment = SelectedPaymentBrand.RecurrenceInstallment;
                RecurrenceInstallment.IsRecurrence = true;
            }

            // Preselects the first installment, so the brand must offer at least one. Selecting it
            // stores its number and value in NewTransactionMOD.
            SelectedInstallment = InstallmentValues[0];
            ChangeViewState();
        }

        /// <summary>
        /// E-commerce brands and recurrence installments use the e-commerce panel. Every other
        /// brand and installment uses the pinpad panel.
        /// </summary>
        private void ChangeViewState()
        {
            ViewState = CardStates.PinpadTransaction;
            if (SelectedPaymentBrand.IsEcommerce || SelectedInstallment.IsRecurrence)
            {
                ViewState = CardStates.EcommerceTransaction;
            }
        }

        private async Task StartTransaction()
        {
            // CanFinalize blocks a second start while the sale runs. StartEcommerceTransaction is
            // async void and is not awaited, so on that path CanFinalize returns to true as soon
            // as the dialog flow starts.
            this.CanFinalize = false;
            if (SelectedPaymentBrand.IsEcommerce || SelectedInstallment.IsRecurrence)
            {
                StartEcommerceTransaction();
            }
            else
            {
                // The integrator is configured again with the selected brand's acquirer and bill
                // name before each pinpad sale. This relies on InitData and _integrator set up
                // during InitializeAsync.
                InitData.Acquirer = NewTransactionMOD.AcquirerID;
                InitData.PvBillName = NewTransactionMOD.PvBillName;
                IntegratorResult configResult = await Task.Run(() => _integrator.Configure(InitData));
                if (configResult.Status != OperationStatusEnum.Success)
                {
                    MessengerInstance.Send(
                        new CustomDialogMessage<string>(TranslationHelper.GetUIString(configResult.Message),
                            TranslationHelper.GetUIString(MessagesEnum.Error), this));
                }
                else
                {
                    // The sale runs only when configuration succeeds. A failed configuration shows
                    // its translated message instead, and the sale is not attempted.
                    await SaleDialogsVM.Create(NewTransactionMOD).PerformTransaction(this);
                }
            }

            this.CanFinalize = true;
        }

        private async Task StartPixTransaction()
        {
            // Ignored unless Pix is selected. The finally block restores CanFinalize even when the
            // confirmation dialog or browser launch throws.
            if (!IsPixSelected)
            {
                return;
            }

            CanFinalize = false;
            try
            {
                await ShowPixFinalizeModal();
            }
            finally
            {
                CanFinalize = true;
            }
        }

        private async Task ShowPixFinalizeModal()
        {
            var clientName = ClientName?.Trim();
            var clientDocument = NewTransactionMOD?.ClientDocument?.Trim();
            // The amount is formatted as currency in the user's culture for display only. The
            // browser request uses integer cents instead.
            var paymentText = string.Format(TranslationHelper.GetUIString(MessagesEnum.PixTransactionModalPaymentValueText), Value.ToString("C2", CultureInfo.CurrentCulture));
            var result = await DialogCoordinator.ShowMessageAsync(
                this,
                TranslationHelper.GetUIString(MessagesEnum.PixTransactionModalTitle),
                BuildPixModalMessage(clientName, MaskDocumentOrReturnEmptyString(clientDocument), paymentText),
                MessageDialogStyle.AffirmativeAndNegative,
                new MetroDialogSettings
                {
                    AffirmativeButtonText = TranslationHelper.GetUIString(MessagesEnum.PixTransactionModalAffirmativeButtonText),
                    NegativeButtonText = TranslationHelper.GetUIString(MessagesEnum.PixTransactionModalNegativeButtonText)
                }
                );

            if (result == MessageDialogResult.Affirmative)
            {
                // Each confirmed sale gets a fresh GUID, which is sent as uniqueId to the web sale
                // and used as the key for status polling.
                _uniquePixTransaction = Guid.NewGuid().ToString();
                await OpenOnlinePixSaleAsync();
            }
        }

        /// <summary>
        /// Builds the confirmation text: intro, blank line, a bullet with the amount, then, when
        /// present, a connector word followed by the client and document parts joined by spaces, a
        /// full stop, and the redirect text. A name or document that fails IsEmptyOrVoid is left
        /// out.
        /// </summary>
        private string BuildPixModalMessage(string clientName, string clientDocument, string paymentText)
        {
            var details = new List<string>();

            if (!ValidationHelper.IsEmptyOrVoid(clientName))
            {
                details.Add(string.Format(TranslationHelper.GetUIString(MessagesEnum.PixTransactionModalPaymentClientText), clientName));
            }

            if (!ValidationHelper.IsEmptyOrVoid(clientDocument))
            {
                details.Add(string.Format(TranslationHelper.GetUIString(MessagesEnum.PixTransactionModalPaymentDocumentText), clientDocument));
            }

            // With no name and no document, the bullet ends right after the amount with a full
            // stop. The connector appears only when at least one detail exists.
            var maskedData = details.Any()
                ? " " + TranslationHelper.GetUIString(MessagesEnum.PixTransactionModalPaymentConnectorsText) + " " + string.Join(" ", details)
                : string.Empty;

            return TranslationHelper.GetUIString(MessagesEnum.PixTransactionModalConfirmationText) +
                   Environment.NewLine + Environment.NewLine +
                   "  • " + paymentText + maskedData + "." + Environment.NewLine + Environment.NewLine +
                   TranslationHelper.GetUIString(MessagesEnum.PixTransactionModalRedirectText);
        }

        private async Task OpenOnlinePixSaleAsync()
        {
            var url = TalbeDex.UI.Windows.Properties.Settings.Default.EvoMerchantWebHost;
            // The amount is sent in cents. The int cast drops any fraction, so 12.34 becomes 1234
            // and 12.345 becomes 1234.
            var value = (int)(Value * 100);

            var queryObjects = new List<QueryObject>
            {
                new QueryObject("uniqueId", _uniquePixTransaction),
                new QueryObject("value", value.ToString()),
                new QueryObject("product", "windows"),
                new QueryObject("pix", "true")
            };

            var clientName = ClientName?.Trim();
            var clientDocument = NewTransactionMOD?.ClientDocument?.Trim();

            if (!ValidationHelper.IsEmptyOrVoid(clientName))
            {
                queryObjects.Add(new QueryObject("name", clientName));
            }

            // The document is sent only if it passes CPF or CNPJ validation. The name is sent
            // whenever it is not empty.
            if (!ValidationHelper.IsEmptyOrVoid(clientDocument) &&
                (ValidationHelper.IsCNPJbool(clientDocument) || ValidationHelper.IsCPFbool(clientDocument)))
            {
                queryObjects.Add(new QueryObject("document", clientDocument));
            }

            // Opens the web sale in the default browser, then starts polling with the same id and
            // shows the pending dialog. Its go-to-browser choice re-enters this method and reuses
            // the id.
            Process.Start(new ProcessStartInfo(HttpHelper.BuildCustomUri("venda", url, queryObjects.ToArray()).Uri.ToString()) { UseShellExecute = true });
            await StartPollPixTransactionStatus();
            await ShowPixTransactionPendingDialog();
        }

        private void SetShowPixNextDayLiquidationMessage()
        {
            // Shows the next-day settlement notice only when the Pix config's Liquidation is
            // nextDay, compared ignoring case. A missing config gives false.
            ShowPixNextDayLiquidationMessage = string.Equals(
                PixMerchantConfig?.Liquidation,
                "nextDay",
                StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Formats a valid CPF as 3.3.3-2 digits, so 12345678901 becomes 123.456.789-01. A valid
        /// CNPJ becomes 2.3.3/4-2. Anything else gives an empty string, and the Pix modal then
        /// omits the document.
        /// </summary>
        private static string MaskDocumentOrReturnEmptyString(string document)
        {
            if (ValidationHelper.IsCPFbool(document))
            {
                return $"{document.Substring(0, 3)}.{document.Substring(3, 3)}.{document.Substring(6, 3)}-{document.Substring(9, 2)}";
            }

            if (ValidationHelper.IsCNPJbool(document))
            {
                return $"{document.Substring(0, 2)}.{document.Substring(2, 3)}.{document.Substring(5, 3)}/{document.Substring(8, 4)}-{document.Substring(12, 2)}";
            }

            return string.Empty;
        }

        private async Task<string> GetAccessTokenAsync()
        {
            RequestResponse<UserAccessTokenMOD> loadAccessTokenResult = await _userREP.GetAccessTokenAsync();
            log.Info("GetAccessTokenAsync" + loadAccessTokenResult.Response);

            // Returns null on an error or an empty response, so Pix setup can continue without a
            // token instead of failing initialization.
            if (loadAccessTokenResult.Error != null || loadAccessTokenResult.Response == null)
            {
                return null;
            }

            return loadAccessTokenResult.Response.AccessToken;
        }

        private async Task<PixMerchantConfigMOD> GetPixMerchantConfigAsync(string accessToken)
        {
            // No token means no request is made and Pix stays unconfigured. A null result from any
            // branch leaves IsPixActivated false in SetPixOptionVisibility.
            if (string.IsNullOrEmpty(accessToken))
            {
                return null;
            }

            try
            {
                RequestResponse<PixMerchantConfigMOD> response = await _pixServiceREP.GetPixMerchantConfigAsync(accessToken);
                if (response.Error != null || response.Response == null)
                {
                    // A failed response may carry a null Error when only the body is missing. The
                    // handler then finds no 404 and shows the generic Pix plan error.
                    await HandleGetPixMerchantConfigError(response.Error);
                    return null;
                }

                return response.Response;
            }
            catch (Exception exception)
            {
                await HandleGetPixMerchantConfigError(exception);
                return null;
            }
        }

        private async Task HandleGetPixMerchantConfigError(Exception exception)
        {
            log.Error("GetPixMerchantConfigAsync error", exception);

            // GetBaseException unwraps nested exceptions to find the web failure. Only an HTTP 404
            // counts as having no Pix plan, and any other failure shows an error dialog.
            var realException = exception?.GetBaseException();
            var isNotFound = false;
            var webException = realException as System.Net.WebException;
            var httpResponse = webException?.Response as System.Net.HttpWebResponse;

            if (httpResponse != null && System.Net.HttpStatusCode.NotFound.Equals(httpResponse.StatusCode))
            {
                isNotFound = true;
            }

            if (isNotFound)
            {
                log.Info("Nao possui plano Pix.");
                // A 404 is kept as a flag rather than shown, so SendPixActivationTaskBarMessage
                // can report that no plan exists.
                _pixMerchantConfigNotFound = true;
            }
            else
            {
                await DialogCoordinator.ShowMessageAsync(
                    this,
                    TranslationHelper.GetUIString(MessagesEnum.Error),
                    TranslationHelper.GetUIString(MessagesEnum.ErrorGetPixPlan));
            }
        }

        private void SetPixOptionVisibility()
        {
            // Catalog sales neither show nor activate Pix. Otherwise Pix is visible, and it counts
            // as activated once a merchant config was loaded.
            IsPixOptionVisible = !IsCatalogTransaction;
            IsPixActivated = PixMerchantConfig != null && !IsCatalogTransaction;
        }

        private async Task ShowPixActivationModalInternal()
        {
            // The explanation dialog appears only until the user first chooses to go to the
            // browser. Cancelling returns without recording anything, so it shows again next time.
            if (!_propertiesHelper.PixActivationDialogSettings.HasSeenActivationDialog)
            {
                var result = await DialogCoordinator.ShowMessageAsync(
                    this,
                    TranslationHelper.GetUIString(MessagesEnum.PixActivationModalTitle),
                    BuildPixActivationModalMessage(),
                    MessageDialogStyle.AffirmativeAndNegative,
                    new MetroDialogSettings
                    {
                        AffirmativeButtonText = TranslationHelper.GetUIString(MessagesEnum.PixActivationGoToBrowserButton),
                        NegativeButtonText = TranslationHelper.GetUIString(MessagesEnum.Cancel)
                    });

                if (result != MessageDialogResult.Affirmative)
                {
                    return;
                }

                // The settings object is read, changed and assigned back through the property, so
                // the change passes through the helper's setter.
                var settings = _propertiesHelper.PixActivationDialogSettings;
                settings.HasSeenActivationDialog = true;
                _propertiesHelper.PixActivationDialogSettings = settings;
            }

            await OpenBrowserAndSyncPixActivation();
        }

        private async Task OpenBrowserAndSyncPixActivation()
        {
            // A user token is needed to open the web system already signed in. If it fails, an
            // error is shown and no browser opens.
            RequestResponse<UserTokenMOD> tokenResponse = await _userREP.GetUserTokenAsync();
            if (tokenResponse.Error != null)
            {
                await DialogCoordinator.ShowMessageAsync(
                    this,
                    TranslationHelper.GetUIString(MessagesEnum.Error),
                    TranslationHelper.GetUIString(MessagesEnum.OpenOnlineSystemError));
                return;
            }

            var tokenQuery = new QueryObject("token", tokenResponse.Response.UserToken);
            var urlQuery = new QueryObject("url", "merchant");
            Process.Start(new ProcessStartInfo(HttpHelper.BuildCustomUri("/local/v2/loginToken", tokenQuery, urlQuery).Uri.ToString()) { UseShellExecute = true });
            await DialogCoordinator.ShowMessageAsync(
                this,
                TranslationHelper.GetUIString(MessagesEnum.PixActivationSyncDialogTitle),
                TranslationHelper.GetUIString(MessagesEnum.PixActivationSyncDialogMessage),
                MessageDialogStyle.Affirmative,
                new MetroDialogSettings
                {
                    AffirmativeButtonText = TranslationHelper.GetUIString(MessagesEnum.PixActivationSyncDialogButton)
                });
            // After the user confirms the web step, the whole initialization runs again to reload
            // the Pix config. That clears the current sale, and the task-bar message then reports
            // the refreshed IsPixActivated.
            await InitializeAsync();
            SendPixActivationTaskBarMessage();
        }

        private void SendPixActivationTaskBarMessage()
        {
            string title;
            string message;

            // Success is checked first, then the not-found flag set by a 404. Any other outcome is
            // reported as an error.
            if (IsPixActivated)
            {
                title = TranslationHelper.GetUIString(MessagesEnum.PixActivationTaskBarSuccessTitle);
                message = TranslationHelper.GetUIString(MessagesEnum.PixActivationTaskBarSuccessMessage);
            }
            else if (_pixMerchantConfigNotFound)
            {
                title = TranslationHelper.GetUIString(MessagesEnum.PixActivationTaskBarNotFoundTitle);
                message = TranslationHelper.GetUIString(MessagesEnum.PixActivationTaskBarNotFoundMessage);
            }
            else
            {
                title = TranslationHelper.GetUIString(MessagesEnum.PixActivationTaskBarErrorTitle);
                message = TranslationHelper.GetUIString(MessagesEnum.PixActivationTaskBarErrorMessage);
            }

            Messenger.Default.Send(new TaskBarMessage
            {
                Title = title,
                Message = message
            });
        }

        private string BuildPixActivationModalMessage()
        {
            return TranslationHelper.GetUIString(MessagesEnum.PixActivationModalIntro) +
                   Environment.NewLine + Environment.NewLine +
                   "  • " + TranslationHelper.GetUIString(MessagesEnum.PixActivationModalBulletPlanRequired) +
                   Environment.NewLine +
                   "  • " + TranslationHelper.GetUIString(MessagesEnum.PixActivationModalBulletDailySession);
        }

        /// <summary>
        /// Async void and started without awaiting, so StartTransaction cannot observe when the
        /// e-commerce dialog flow ends or whether it failed.
        /// </summary>
        private async void StartEcommerceTransaction()
        {
            await EcommerceDialogVM.Create(NewTransactionMOD, EcommerceAttributesMOD, this).PerformTransaction(this);
        }

        private async void StartRevenue()
        {
            // Busy is shown while the revenue is posted. On error the message is shown and the
            // view goes to the pinpad panel, and CanFinalize is restored in both cases.
            CanFinalize = false;
            ViewState = CardStates.Busy;
            RequestResponse<RevenueDto> revenueResponse = await _revenueREP.AddRevenue(RevenueMOD);
            if (revenueResponse.Error != null)
            {
                MessengerInstance.Send(new CustomDialogMessage<string>(
                    TranslationHelper.GetUIString(revenueResponse.Error.Message),
                    TranslationHelper.GetUIString(MessagesEnum.Error), this));
                ViewState = CardStates.PinpadTransaction;
            }
            else
            {
                // Receipt fields are filled before ClearSale, which does not touch
                // RevenueReceiptMOD, so the data survives for the receipt dialog opened
                // afterwards. The client name and document fill both payer and patient fields.
                RevenueReceiptMOD.RevenueId = revenueResponse.Response.RevenueId;
                RevenueReceiptMOD.PayerName = RevenueMOD.ClientName;
                RevenueReceiptMOD.PayerDocument = NewTransactionMOD.ClientDocument;
                RevenueReceiptMOD.PatientName = RevenueMOD.ClientName;
                RevenueReceiptMOD.PatientDocument = NewTransactionMOD.ClientDocument;
                // Merchants whose PersonType is Person get the revenue receipt dialog. Every other
                // type gets a text dialog, and both show the translated success message through
                // ErrorMessage.
                BaseMetroDialog receiptFormDialog = _propertiesHelper.PersonType == PersonType.Person
                        ? new RevenueDialog(this)
                        : (BaseMetroDialog)new TextDialog(this)
                    ;

                receiptFormDialog.Title = TranslationHelper.GetUIString(MessagesEnum.Approved);
                ErrorMessage = TranslationHelper.GetUIString(MessagesEnum.RevenueSuccess);
                MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(receiptFormDialog, null, this));
                ClearSale();
            }

            CanFinalize = true;
        }

        private void FormatToReceiveList()
        {
            // The first receipt uses the single-installment format with only its value. Each later
            // receipt uses the plural format with its 1-based number and value, so the second
            // entry formats 2 with its value.
            ToReceiveList = new List<string>(SelectedPaymentBrand.Receipts.Select((v, i) => i == 0
                ? String.Format(TranslationHelper.GetUIString(MessagesEnum.InstallmentOf), v)
                : String.Format(TranslationHelper.GetUIString(MessagesEnum.InstallmentsOf), i + 1, v)));
        }

        private void ShowToReceive()
        {
            FormatToReceiveList();
            MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(new ToReceiveDialog(this), null, this));
        }

        private void CloseToReceive()
        {
            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_DIALOG, null));
        }

        private void OnCatastropheCancelSelected()
        {
            // Cancelling out of a catastrophe or error dialog drops the sale and closes the
            // dialog.
            ClearSale();
            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_DIALOG, null));
        }

        private void OnCatastropheConfirmSelected()
        {
            // The sale value, written with an invariant point, goes into a merchant path. That
            // path plus its query is nested as the url parameter of a login-token link, and the
            // catastrophe value is the token.
            var saleValueQuery = new QueryObject("saleValue", NewTransactionMOD.Value.ToString(CultureInfo.InvariantCulture));
            var builder = HttpHelper.BuildCustomUri("merchant", saleValueQuery);
            var urlQuery = new QueryObject("url", builder.Path + builder.Query);
            var tokenQuery = new QueryObject("token", _catastropheURL);

            Process.Start(new ProcessStartInfo(HttpHelper.BuildCustomUri("/local/v2/loginToken", tokenQuery, urlQuery).Uri.ToString()) { UseShellExecute = true });
            ClearSale();
            MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_DIALOG, null));
        }

        private void TabChanged(string tabName)
        {
            // Saude, other processor and health insurance tabs have no single revenue config.
            // Check, cash and slip tabs use the first config of their category, so that list must
            // not be empty, and every tab change resets the sale fields.
            switch (tabName)
            {
                case "SaudeTab":
                case "OtherProcessorTab":
                case "HealthInsuranceTab":
                    RevenueMOD.RevenueConfigMOD = null;
                    break;
                case "CheckTab":
                    RevenueMOD.RevenueConfigMOD = _checkList[0];
                    break;
                case "CashTab":
                    RevenueMOD.RevenueConfigMOD = _cashList[0];
                    break;
                case "SlipTab":
                    RevenueMOD.RevenueConfigMOD = _bankSlipList[0];
                    break;
                default:
                    RevenueMOD.RevenueConfigMOD = null;
                    break;
            }

            ResetValues();
        }

        private void OpenReceiptDialog()
        {
            // DialogForm is set before the receipt dialog opens, and StartReceipt switches to
            // DialogBusy while the receipt is generated.
            ViewState = CardStates.DialogForm;
            MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(new GenerateReceiptDialog(this), null, this));
        }

        private void CloseReceiptDialog()
        {
            MessengerInstance.Send(
                new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.CLOSE_DIALOG, null));
            // Setting null discards the receipt data, and the lazy getter hands out a fresh empty
            // model on the next access.
            RevenueReceiptMOD = null;
        }

        private async void StartReceipt()
        {
            try
            {
                // The dialog closes only after the receipt is generated. A failure shows a text
                // dialog with the translated message and leaves the receipt data in place.
                ViewState = CardStates.DialogBusy;
                await RevenueReceiptHelper.GenerateReceipt(RevenueReceiptMOD);
                CloseReceiptDialog();
            }
            catch (Exception exception)
            {
                BaseMetroDialog errorDialog = new TextDialog(this);

                errorDialog.Title = TranslationHelper.GetUIString(MessagesEnum.Error);
                ErrorMessage = TranslationHelper.GetUIString(exception.Message);
                MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(errorDialog, null, this));
            }
        }

        public override void OnNavigatedTo(object parameter = null)
        {
            // Both navigation hooks seed the sale and start InitializeAsync. Only the async
            // variant waits for initialization to finish.
            InitializeNavigationParams(parameter);
        }

        public override async Task OnNavigatedToAsync(object parameter = null)
        {
            InitializeNavigationParams(parameter);
            await Initialization;
        }

        public async Task ShowPixTransactionExpiredDialog(PixTransactionMOD transaction)
        {
            var result = await DialogCoordinator.ShowMessageAsync(
                this,
                TranslationHelper.GetUIString(MessagesEnum.ExpiredQRCodeDialogTitle),
                TranslationHelper.GetUIString(MessagesEnum.ExpiredQRCodeDialogMessage),
                MessageDialogStyle.AffirmativeAndNegative,
                new MetroDialogSettings
                {
                    AffirmativeButtonText = TranslationHelper.GetUIString(MessagesEnum.GenerateQrCodeButton),
                    NegativeButtonText = TranslationHelper.GetUIString(MessagesEnum.Cancel)
                }
            );

            if (result == MessageDialogResult.Affirmative)
            {
                // A new GUID is needed because the expired payment cannot be reused. Declining
                // clears the sale.
                _uniquePixTransaction = Guid.NewGuid().ToString();
                await OpenOnlinePixSaleAsync();
            } else {
                ClearSale();
            }
        }

        public async Task ShowPixTransactionPendingDialog()
        {
            var result = await DialogCoordinator.ShowMessageAsync(
                this,
                TranslationHelper.GetUIString(MessagesEnum.PendingQRCodeDialogTitle),
                TranslationHelper.GetUIString(MessagesEnum.PendingQRCodeDialogMessage),
                MessageDialogStyle.AffirmativeAndNegative,
                new MetroDialogSettings
                {
                    AffirmativeButtonText = TranslationHelper.GetUIString(MessagesEnum.GoToBrowser),
                    NegativeButtonText = TranslationHelper.GetUIString(MessagesEnum.Close)
                }
            );

            if (result == MessageDialogResult.Affirmative)
            {
                // Going back to the browser reuses the current id and re-enters the pending dialog
                // through OpenOnlinePixSaleAsync. Closing stops polling before clearing the sale.
                await OpenOnlinePixSaleAsync();
            }
            else
            {
                await StopPollPixTransactionStatus();
                ClearSale();
            }
        }

        public async Task ShowPixTransactionErrorDialog(PixTransactionMOD transaction)
        {
            var result = await DialogCoordinator.ShowMessageAsync(
                this,
                TranslationHelper.GetUIString(MessagesEnum.PixTransactionErrorDialogTitle),
                TranslationHelper.GetUIString(MessagesEnum.PixTransactionErrorDialogMessage),
                MessageDialogStyle.AffirmativeAndNegative,
                new MetroDialogSettings
                {
                    AffirmativeButtonText = TranslationHelper.GetUIString(MessagesEnum.PixTransactionErrorTryAgainButton),
                    NegativeButtonText = TranslationHelper.GetUIString(MessagesEnum.Cancel)
                }
            );

            if (result == MessageDialogResult.Affirmative)
            {
                // Retrying after an error starts a new payment with a new id. Cancelling clears
                // the sale without an explicit stop of polling here.
                _uniquePixTransaction = Guid.NewGuid().ToString();
                await OpenOnlinePixSaleAsync();
            } else {
                ClearSale();
            }
        }

        public async Task ShowPixTransactionPaidDialog(PixTransactionMOD transaction)
        {
            // A paid Pix sale leaves this page for the approved-sale page, passing the transaction
            // wrapped as e-commerce data.
            _navigationService.NavigateTo<ApprovedPixSaleVM>(new SaleResultNavigationDTO()
            {
                IsEcommerce = true,
                TransactionData = new TransactionDataDTO(transaction)
            });
        }

        public async Task ShowPixTransactionFinalStatusFeedback(PixTransactionMOD transaction, Exception error)
        {
            // Any open dialog, such as the pending dialog, is hidden first so the result dialog is
            // not stacked on top of it.
            var currentDialog = await DialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(this);
            if (currentDialog != null)
            {
                await DialogCoordinator.HideMetroDialogAsync(this, currentDialog);
            }

            // A polling error takes priority over the status flags. After that the order is
            // expired, paid, error, then any other status, which is logged with its raw value.
            if (error != null)
            {
                log.Error("ShowPixTransactionFinalStatusFeedback error", error);
                await DialogCoordinator.ShowMessageAsync(
                    this,
                    TranslationHelper.GetUIString(MessagesEnum.Error),
                    TranslationHelper.GetUIString(MessagesEnum.ErrorPollingTransactionStatusDialoggMessage)
                );
            } else if (transaction.IsExpired)
            {

                await ShowPixTransactionExpiredDialog(transaction);
            } else if (transaction.IsPaid)
            {
                await ShowPixTransactionPaidDialog(transaction);
            } else if (transaction.IsError)
            {
                log.Error("ShowPixTransactionFinalStatusFeedback status error " + transaction.Id);
                await ShowPixTransactionErrorDialog(transaction);
            }
            else
            {
                log.Error("ShowPixTransactionFinalStatusFeedback unknow status " + transaction.Status);
                await DialogCoordinator.ShowMessageAsync(
                    this,
                    TranslationHelper.GetUIString(MessagesEnum.Error),
                    TranslationHelper.GetUIString(MessagesEnum.ErrorPollingTransactionStatusDialoggMessage)
                );
            }

            CanFinalize = true;
        }

        public async Task ShowPixTransactionNotStartedFeedback()
        {
            var currentDialog = await DialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(this);
            if (currentDialog != null)
            {
                await DialogCoordinator.HideMetroDialogAsync(this, currentDialog);
            }
            // CanFinalize is restored before the dialog, because the user may leave the Pix flow
            // from here.
            CanFinalize = true;

            var result = await DialogCoordinator.ShowMessageAsync(
                this,
                TranslationHelper.GetUIString(MessagesEnum.PixTransactionNotStartedDialogTitle),
                TranslationHelper.GetUIString(MessagesEnum.PixTransactionNotStartedDialogMessage),
                MessageDialogStyle.AffirmativeAndNegative,
                new MetroDialogSettings
                {
                    AffirmativeButtonText = TranslationHelper.GetUIString(MessagesEnum.PixTransactionNotStartedBackToBrowserButton),
                    NegativeButtonText = TranslationHelper.GetUIString(MessagesEnum.PixTransactionNotStartedCancelSaleButton)
                }
            );

            if (result == MessageDialogResult.Affirmative)
            {
                await OpenOnlinePixSaleAsync();
            }
            else
            {
                ClearSale();
            }
        }

        /**
         * Inicia os estados da tela baseado no que foi passado via parâmetro
         */
        private void InitializeNavigationParams(object parameter = null)
        {
            // Only a NewSaleNavigationDTO seeds the sale. Catalog and remote types fill the value,
            // while None, unknown types and other parameters start with an empty sale.
            if (parameter is NewSaleNavigationDTO)
            {
                NewSaleNavigationDTO newSaleNavigationDTO = parameter as NewSaleNavigationDTO;
                switch (newSaleNavigationDTO.TransactionType)
                {
                    case NewSaleNavigationDTO.TransactionTypeEnum.None:
                        break;
                    case NewSaleNavigationDTO.TransactionTypeEnum.Catalog:
                        Initialize(newSaleNavigationDTO.CatalogItemValues, newSaleNavigationDTO.OtherValues, newSaleNavigationDTO.Discount);
                        break;
                    case NewSaleNavigationDTO.TransactionTypeEnum.RemoteTransaction:
                        Initialize(newSaleNavigationDTO.RemoteTransaction);
                        break;
                    default:
                        break;
                }
            }
            // Initialization is always restarted and not awaited here, so the screen begins its
            // setup immediately while callers may await the stored task.
            Initialization = InitializeAsync();
        }

        /// <summary>
        /// String states bound by the view. Default is only another name for Initial, and the two
        /// dialog states describe the receipt dialog rather than the card panel.
        /// </summary>
        private static class CardStates
        {
            public const string Initial = "INITIAL";
            public const string PinpadTransaction = "PINPAD_TRANSACTION";
            public const string EcommerceTransaction = "ECOMMERCE_TRANSACTION";
            public const string RevenueCardSelected = "REVENUE_CARD_SELECTED";
            public const string PixTransaction = "PIX_TRANSACTION";
            public const string Busy = "BUSY";
            public const string Error = "ERROR";
            public const string Default = CardStates.Initial;

            public const string DialogForm = "DIALOG_FORM";
            public const string DialogBusy = "DIALOG_BUSY";
        }
    }
}
