/*
 * Runs an e-commerce sale from a set of dialogs. Create resolves a fresh instance and loads it
 * from the transaction and e-commerce attributes. PerformTransaction may first show the recurrence
 * dates dialog, then checks the sale's risk. A risky sale opens a dialog whose commands either
 * cancel or collect a phone and document before continuing. Otherwise the sale goes straight to
 * OnFinishRecurrence, which shows a processing dialog, sends the request and navigates to the
 * approved or disapproved screen. Every dialog is shown against the context stored at creation,
 * and the dialog field tracks the one most recently shown or fetched.
 */
using System;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.View.Modules.Sale.Steps;
using GalaSoft.MvvmLight;
using CommonServiceLocator;
using MahApps.Metro.Controls.Dialogs;
using System.Windows.Input;
using log4net;
using System.Reflection;
using GalaSoft.MvvmLight.Ioc;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Sale.Recurrence
{
    public sealed class EcommerceDialogVM : ViewModelBase
    {
        /// <summary>
        /// Kept for the risk check, which reads its value and installment number.
        /// </summary>
        private NewTransactionMOD NewTransactionMOD;

        private object context;
       
        /// <summary>
        /// Overwritten by each show method and by OnEcommerceCloseCommand, so it names the latest
        /// dialog rather than any one flow step.
        /// </summary>
        private BaseMetroDialog dialog;

        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private readonly IEcommerceREP _ecommerceREP;

        private readonly INavigationService _navigationService;
        private RecurrenceDialogsVM RecurrenceDialogs;
        /// <summary>
        /// Compared against the receipt status with ordinal, case-sensitive string equality.
        /// </summary>
        private static String STATUS_APPROVED = "STATUS_APPROVED";
        private SaleAttributesMOD _saleAttributesMOD;
        private bool _isBusy;

        /// <summary>
        /// Without caching, each call resolves a new instance, and its IsBusy and dialog state
        /// start unshared. The constructor alone leaves EcommerceData null, so instances are
        /// prepared through this method.
        /// </summary>
        public static EcommerceDialogVM Create(NewTransactionMOD newTransactionMOD, EcommerceAttributesMOD ecommerceAttributesMOD, object context)
        {
            EcommerceDialogVM ecommerceDialogVm = SimpleIoc.Default.GetInstanceWithoutCaching<EcommerceDialogVM>();
            ecommerceDialogVm.Initialize(newTransactionMOD, ecommerceAttributesMOD,context);
            return ecommerceDialogVm;
        }

        public EcommerceDialogVM(IEcommerceREP ecommerceREP, INavigationService navigationService)
        {
            this._ecommerceREP = ecommerceREP;
            this._navigationService = navigationService;

            RecurrenceCancelCommand = new Command(async () =>
            {
                await OnEcommerceCloseCommand();
            });

            FinishRecurrence = new Command(OnFinishRecurrence);
            RiskyTransactionSendCommand = new Command(OnRiskyTransactionSendSelected);
            RiskyTransactionCancelCommand = new Command(OnRiskyTransactionCancelSelected);
        }

        public ICommand CardNumberSendCommand { get; private set; }
        public ICommand RecurrenceCancelCommand { get; private set; }
        public ICommand FinishRecurrence { set; get; }
        public ICommand RiskyTransactionSendCommand { get; private set; }
        public ICommand RiskyTransactionCancelCommand { get; private set; }

        private EcommerceTransactionDTO EcommerceData { get; set; }

        public SaleAttributesMOD SaleAttributesMOD
        {
            get { return _saleAttributesMOD; }
            set { _saleAttributesMOD = value; }
        }

        public IDialogCoordinator DialogCoordinator
        {
            get
            {
                return ServiceLocator.Current.GetInstance<IDialogCoordinator>();
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        private void Initialize(NewTransactionMOD newTransactionMOD, EcommerceAttributesMOD ecommerceAttributesMOD, object context)
        {
            dialog = null;
            this.context = context;
            this.EcommerceData = new EcommerceTransactionDTO();
            this.EcommerceData.Update(newTransactionMOD);
            // An installment number of 0 marks a recurring sale, and only then is
            // RecurrenceDialogs created for the dates dialog.
            bool isRecurrence = newTransactionMOD.InstallmentNumber == 0;
            // The second Update runs after the transaction values are copied and receives the
            // recurrence flag.
            this.EcommerceData.Update(ecommerceAttributesMOD, isRecurrence);
            if (isRecurrence)
            {
                this.RecurrenceDialogs = RecurrenceDialogsVM.Create(newTransactionMOD, ecommerceAttributesMOD);
                this.RecurrenceDialogs.context = context;
            }
            NewTransactionMOD = newTransactionMOD;
            this.SaleAttributesMOD = new SaleAttributesMOD(newTransactionMOD);
        }

        public async Task PerformTransaction(object context)
        {
           try
            {
     
                // Only the "r" installments value shows the dates dialog, and any result but
                // Affirmative there ends the sale before any risk check or transaction request.
                if(EcommerceData.Installments == "r")
                {
                    var result = await ShowRecurrenceDatesDialogAsync();
                    if(result != MessageDialogResult.Affirmative) return;
                }

                // The risk check is called even for non-recurring sales.
                RequestResponse<RiskMOD> riskResponse = await _ecommerceREP.VerifyRisk(this.NewTransactionMOD.Value, this.NewTransactionMOD.InstallmentNumber);

                

                // Only the exact lowercase string "true" counts as risky; any other value goes
                // straight to the transaction.
                if (riskResponse.Response.Risky.Equals("true"))
                {
                    // Not awaited, so PerformTransaction returns while the dialog is open, and its
                    // send or cancel command carries the sale on.
                    ShowRiskyDialogAsync();
                    return;
                }
                OnFinishRecurrence();
            }
            catch (Exception e)
            {
                // Failures before the processing dialog are logged and shown, and the user stays
                // on the current screen.
                log.Warn(e);
                // The method's context parameter is used only here; all other dialogs use the
                // context field set in Initialize.
                await DialogCoordinator.ShowMessageAsync(context, TranslationHelper.GetUIString(MessagesEnum.Error),
                TranslationHelper.GetUIString(e.Message));
            }
        }

        private async void ShowRiskyDialogAsync()
        {
            dialog = new RiskyTransactionDialog(this); 
            await DialogCoordinator.ShowMetroDialogAsync(context, dialog);
        }

        private async void OnRiskyTransactionCancelSelected()
        {
            await OnEcommerceCloseCommand();
        }



        private async Task<MessageDialogResult> ShowRecurrenceDatesDialogAsync()
        {
            // Built over RecurrenceDialogs, which Initialize sets only for recurring sales.
            dialog = new RecurrenceDatesDialog(this.RecurrenceDialogs);
            
            await DialogCoordinator.ShowMetroDialogAsync(context, dialog);
            // Waiting for the unload means the result is read after the user closes the dialog,
            // not when it appears.
            await dialog.WaitUntilUnloadedAsync();
            
            return ((RecurrenceDatesDialog)dialog).DialogResult;
        }

        private async void OnRiskyTransactionSendSelected()
        {
            // If either the phone or the document fails validation, the method returns and the
            // risky dialog stays open for correction.
            if (ValidationHelper.IsPhoneNumber(SaleAttributesMOD.PhoneNumber) != System.ComponentModel.DataAnnotations.ValidationResult.Success ||
                ValidationHelper.IsDocument(SaleAttributesMOD.Document) != System.ComponentModel.DataAnnotations.ValidationResult.Success) return;
            IsBusy = true;
            // The client's document and phone reach the request only through this path; a
            // non-risky sale sends without them.
            EcommerceData.ClientDocument = SaleAttributesMOD.Document;
            EcommerceData.ClientPhone = SaleAttributesMOD.PhoneNumber;
            // The risky dialog is closed before the processing dialog opens.
            await OnEcommerceCloseCommand();

            OnFinishRecurrence();
        }

        private async Task OnEcommerceCloseCommand()
        {
            // Fetches whatever dialog is on top for the context and hides it, whether or not it is
            // the one stored earlier.
            this.dialog = await DialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(this.context);
            await DialogCoordinator.HideMetroDialogAsync(context, dialog);
        }

        private async void OnFinishRecurrence()
        {
            // Shown before the request, so the user sees progress for its whole duration.
            dialog = new ProcessingDialog(this);
            await DialogCoordinator.ShowMetroDialogAsync(context, dialog);

            try
            {
                RequestResponse<EcommerceReturnMOD> result = await _ecommerceREP.NewEcommerceTransaction(EcommerceData);
                
                TransactionDataDTO transactionDataDTO = new TransactionDataDTO(result.Response);
                await DialogCoordinator.HideMetroDialogAsync(context, dialog);
                // A fresh token source goes to the result screen with the transaction data.
                var cancellationTokenSource = new System.Threading.CancellationTokenSource();
                // Any status other than the approved one, including an empty status, leads to the
                // disapproved screen with the receipt's error message.
                if (result.Response.Receipt.TransactionStatus == STATUS_APPROVED)
                {
                    _navigationService.NavigateTo<ApprovedSaleVM>(new SaleResultNavigationDTO() { IsEcommerce = true, TransactionData = transactionDataDTO, CancellationTokenSource = cancellationTokenSource });
                }
                else
                {
                    _navigationService.NavigateTo<DisapprovedSaleVM>(new SaleResultNavigationDTO() { IsEcommerce = true, TransactionData = transactionDataDTO, CancellationTokenSource = cancellationTokenSource, ErrorMsg = result.Response.Receipt.ErrorMsg });
                }
            }
            catch (Exception e)
            {
                // Navigation errors land here too, so the current top dialog is fetched again and
                // hidden only if one is still open.
                this.dialog = await DialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(this.context);
                if (this.dialog != null) await DialogCoordinator.HideMetroDialogAsync(context, dialog);
                await DialogCoordinator.ShowMessageAsync(context, TranslationHelper.GetUIString(MessagesEnum.Error),
                TranslationHelper.GetUIString(e.Message));
            }
        }
    }
}
