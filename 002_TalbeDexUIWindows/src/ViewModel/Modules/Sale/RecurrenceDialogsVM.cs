/*
 * Drives the MahApps Metro dialogs around a recurring sale: choosing to email or print the
 * recurrence contract, entering the email address, and accepting or cancelling the recurrence
 * schedule. Each instance comes from one of two Create overloads, and they fill different state:
 * one stores the transaction data and the dialog host, the other stores the new transaction and
 * e-commerce attributes and builds the schedule texts from them. Command handlers hide or show
 * dialogs through the coordinator against the shared host context, so that context must be set
 * before any command runs. Outcomes leave this class as a dialog result, a print, a message dialog
 * or a bottom flyout notification sent over the messenger.
 */
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Printer;
using TalbeDex.UI.Windows.View.Modules.Sale.Steps;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls.Dialogs;
using CommonServiceLocator;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.ComponentModel.DataAnnotations;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Sale
{
    public class RecurrenceDialogsVM : ViewModelBase
    {
        /// <summary>
        /// Dialog host passed to the coordinator when showing and hiding dialogs; the Create
        /// overload that takes transaction data sets it, the recurrence sale sets it after Create.
        /// </summary>
        public Object context;

        /// <summary>
        /// Used only to send the contract by email; an error model in its response selects the
        /// failure flyout.
        /// </summary>
        private readonly IEcommerceREP _ecommerceREP;
        private readonly IPrintHelper _printHelper;
        /// <summary>
        /// Set, together with NewTransactionMOD, only by the schedule Initialize and only when the
        /// attributes are not null; GenerateRecurrenceInfos reads both.
        /// </summary>
        private EcommerceAttributesMOD EcommerceAttributes;
        private NewTransactionMOD NewTransactionMOD;
        /// <summary>
        /// Set only by the transaction-data Initialize; the print handler reads its recurrence id
        /// and client name.
        /// </summary>
        private TransactionDataDTO _transactionData;
        /// <summary>
        /// Holds the entered address after the bound field is cleared, so the repository call and
        /// the flyout text both use the address that was typed.
        /// </summary>
        private string _clientEmail;
        private EmailMOD _emailMOD;
        private string _recurrenceConfirm;
        private string _recurrenceNextDateTitle;
        private string _recurrenceLastDateTitle;
        private string _recurrenceExpirationDateTitle;
        private string _recurrenceNextDate;
        private string _recurrenceLastDate;
        private string _recurrenceExpirationDate;
        private bool _isBusy;

        public ICommand SendCommand { get; private set; }
        public ICommand PrintCommand { get; private set; }
        public ICommand EmailSendCommand { get; private set; }
        public ICommand CancelDialogCommand { get; private set; }
        public ICommand RecurrenceDateOkCommand { get; private set; }
        public ICommand CancelRecurrenceDialogCommand { get; private set; }
        public ICommand ContinueRecurrenceDialogCommand { get; private set; }
        public ICommand CancelSelectActionDialogCommand { get; private set; }

        /// <summary>
        /// The email send uses this id, not the transaction data's, so callers set it before the
        /// email command runs.
        /// </summary>
        public string RecurrenceId { get; set; }

        /// <summary>
        /// Gets or sets the email model.
        /// </summary>
        /// <value>The email model.</value>
        public EmailMOD EmailMOD
        {
            // Created on first read, so bindings never get a null model.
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
        public string RecurrenceConfirm
        {
            get
            {
                return _recurrenceConfirm;
            }

            set
            {
                _recurrenceConfirm = value;
                RaisePropertyChanged(() => RecurrenceConfirm);
            }
        }
        public string RecurrenceNextDateTitle
        {
            get
            {
                return _recurrenceNextDateTitle;
            }

            set
            {
                _recurrenceNextDateTitle = value;
                RaisePropertyChanged(() => RecurrenceNextDateTitle);
            }
        }
        public string RecurrenceLastDateTitle
        {
            get
            {
                return _recurrenceLastDateTitle;
            }

            set
            {
                _recurrenceLastDateTitle = value;
                RaisePropertyChanged(() => RecurrenceLastDateTitle);
            }
        }
        public string RecurrenceExpirationDateTitle
        {
            get
            {
                return _recurrenceExpirationDateTitle;
            }

            set
            {
                _recurrenceExpirationDateTitle = value;
                RaisePropertyChanged(() => RecurrenceExpirationDateTitle);
            }
        }
        public string RecurrenceNextDate
        {
            get
            {
                return _recurrenceNextDate;
            }

            set
            {
                _recurrenceNextDate = value;
                RaisePropertyChanged(() => RecurrenceNextDate);
            }
        }
        public string RecurrenceLastDate
        {
            get
            {
                return _recurrenceLastDate;
            }

            set
            {
                _recurrenceLastDate = value;
                RaisePropertyChanged(() => RecurrenceLastDate);
            }
        }
        public string RecurrenceExpirationDate
        {
            get
            {
                return _recurrenceExpirationDate;
            }

            set
            {
                _recurrenceExpirationDate = value;
                RaisePropertyChanged(() => RecurrenceExpirationDate);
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
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Creates the specified transaction data.
        /// </summary>
        /// <param name="transactionData">The transaction data.</param>
        /// <param name="context">The context.</param>
        /// <returns>RecurrenceDialogsVM.</returns>
        public static RecurrenceDialogsVM Create(TransactionDataDTO transactionData, object context)
        {
            // GetInstanceWithoutCaching builds a new instance with its dependencies injected on
            // every call, so each dialog flow gets its own state instead of sharing a cached one.
            var vm = SimpleIoc.Default.GetInstanceWithoutCaching<RecurrenceDialogsVM>();
            vm.Initialize(transactionData, context);
            return vm;
        }

        /// <summary>
        /// Schedule-confirmation path; it leaves the host context to its caller and the transaction
        /// data unset, so the send and print handlers expect the other overload.
        /// </summary>
        public static RecurrenceDialogsVM Create(NewTransactionMOD newTransaction, EcommerceAttributesMOD ecommerceAttributesMOD)
        {
            var vm = SimpleIoc.Default.GetInstanceWithoutCaching<RecurrenceDialogsVM>();
            vm.Initialize(newTransaction, ecommerceAttributesMOD);
            return vm;
        }

        public RecurrenceDialogsVM(IEcommerceREP ecommerceREP, IPrintHelper printHelper)
        {
            _ecommerceREP = ecommerceREP;
            _printHelper = printHelper;

            // Each command is created once per instance and ties one dialog button to its handler.
            SendCommand = new Command(OnSendSelected);
            PrintCommand = new Command(OnPrintSelected);
            EmailSendCommand = new Command(OnEmailSendSelected);
            CancelDialogCommand = new Command(OnEmailCancelSelected);
            CancelRecurrenceDialogCommand = new Command(OnRecurrenceCancelSelected);
            ContinueRecurrenceDialogCommand = new Command(OnContinueRecurrenceDialog);
            RecurrenceDateOkCommand = new Command(OnRecurrenceDatesConfirmClick);
            CancelSelectActionDialogCommand = new Command(OnCancelSelectActionSelected);

        }

        private void Initialize(TransactionDataDTO transactionData, object context)
        {
            this.context = context;
            this._transactionData = transactionData;
        }

        private void Initialize(NewTransactionMOD newTransaction, EcommerceAttributesMOD ecommerceAttributesMOD)
        {
            // With null attributes nothing is stored and no text is built, so the bound confirm
            // and date properties stay null; newTransaction is not checked, and a null one throws
            // when the confirm text reads it.
            if (ecommerceAttributesMOD != null)
            {
                EcommerceAttributes = ecommerceAttributesMOD;
                NewTransactionMOD = newTransaction;
                GenerateRecurrenceInfos();
            }
        }

        public IDialogCoordinator DialogCoordinator
        {
            get
            {
                // Resolved from the service locator on each read instead of being injected, so
                // every dialog action uses the coordinator registered at that moment.
                return ServiceLocator.Current.GetInstance<IDialogCoordinator>();
            }
        }

        private async void OnSendSelected()
        {
            // Hides the current dialog before showing the email one on the same host context; the
            // show call is not awaited, so this handler returns as soon as showing starts.
            await CloseSelectActionDialogAsync();
            
            ShowRecurrenceContractDialogAsync();
        }

        private async void OnPrintSelected()
        {
            
            await CloseSelectActionDialogAsync();
            // The PDF is built from the transaction's id and client name, so a null transaction
            // data here throws.
            // A failed PDF or print is shown in a message rather than left to crash the program.
            try
            {
                string file = await Helper.DocumentHelper.generateRecurrenceContractPdf(_transactionData.RecurrenceId, _transactionData.ClientName);
                _printHelper.PrintPdfDocument(file);
            }
            catch (Exception e)
            {
                // The error dialog is shown on the host context with the exception message passed
                // through TranslationHelper.GetUIString.
                await DialogCoordinator.ShowMessageAsync(context, TranslationHelper.GetUIString(MessagesEnum.Error), TranslationHelper.GetUIString(e.Message));
            }
        }

        private async void ShowRecurrenceContractDialogAsync()
        {
            var recurrenceEmailDialog = new AwaitingEmailDialog(this);

            // Shown against the stored host context, which closing uses too.
            await DialogCoordinator.ShowMetroDialogAsync(this.context, recurrenceEmailDialog);
        }

        private async void OnEmailSendSelected()
        {
            // An invalid address returns before anything is closed, which leaves the email dialog
            // open for correction; ValidationResult.Success is the value returned for a valid one.
            if (ValidationHelper.IsEmail(this.EmailMOD.Email) != ValidationResult.Success)
            {
                return;
            }

            await CloseSendContractDialogAsync();

            _clientEmail = this.EmailMOD.Email;

            // Clearing the shared model's email means the dialog starts blank the next time it is
            // shown.
            this.EmailMOD.Email = string.Empty;

            RequestResponse<ErrorMOD> requestResponse = await _ecommerceREP.SendRecurrenceContractByEmail(this.RecurrenceId, _clientEmail);

            // A non-null Error marks failure: the address fills the first placeholder of the error
            // text, and the error message, passed through GetUIString, fills the second.
            if (requestResponse.Error != null)
            {
                base.MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_BOTTOM_FLYOUT, string.Format(TranslationHelper.GetUIString(MessagesEnum.SendRecurrenceContractEmailError), _clientEmail, TranslationHelper.GetUIString(requestResponse.Error.Message))));
            }
            else
            {
                base.MessengerInstance.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.SHOW_BOTTOM_FLYOUT, string.Format(TranslationHelper.GetUIString(MessagesEnum.SendRecurrenceContractEmailSuccess), _clientEmail)));
            }
        }

        private async void OnEmailCancelSelected()
        {
            await CloseSendContractDialogAsync();
        }

        private async void OnCancelSelectActionSelected()
        {
            await CloseSelectActionDialogAsync();
        }

        private void OnRecurrenceCancelSelected()
        {
            this.CloseRecurrenceDatesDialog();
        }

        private async Task CloseSelectActionDialogAsync()
        {
            // Takes whatever dialog is on top of the host context, so this hides the select-action
            // dialog only when that dialog is the one showing.
            BaseMetroDialog metroDialog = await DialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(context);
            await DialogCoordinator.HideMetroDialogAsync(context, metroDialog);
        }

        private async Task CloseSendContractDialogAsync()
        {
            // Looks the dialog up and hides it through the host context.
            AwaitingEmailDialog metroDialog = await DialogCoordinator.GetCurrentDialogAsync<AwaitingEmailDialog>(context);
            await DialogCoordinator.HideMetroDialogAsync(context, metroDialog);
        }

        /// <summary>
        /// The OK button takes the same path as cancel, so it also hides the dates dialog with a
        /// Canceled result.
        /// </summary>
        private void OnRecurrenceDatesConfirmClick()
        {
            this.CloseRecurrenceDatesDialog();
        }

        private async void CloseRecurrenceDatesDialog()
        {
            BaseMetroDialog metroDialog = await DialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(context);
            // The current dialog must be a RecurrenceDatesDialog, because the direct cast throws
            // InvalidCastException for any other type.
            RecurrenceDatesDialog recurrenceDatesDialog = (RecurrenceDatesDialog)metroDialog;
            // The result is set before hiding, so it is already in place when the dialog closes.
            recurrenceDatesDialog.DialogResult = MessageDialogResult.Canceled;

            await this.DialogCoordinator.HideMetroDialogAsync(context, recurrenceDatesDialog);
        }

        private async void OnContinueRecurrenceDialog()
        {
            BaseMetroDialog metroDialog = await DialogCoordinator.GetCurrentDialogAsync<BaseMetroDialog>(context);
            RecurrenceDatesDialog recurrenceDatesDialog = (RecurrenceDatesDialog)metroDialog;
            // Within this class, only this handler sets Affirmative; the cancel and OK handlers
            // both set Canceled.
            recurrenceDatesDialog.DialogResult = MessageDialogResult.Affirmative;
            
            await this.DialogCoordinator.HideMetroDialogAsync(context, recurrenceDatesDialog);
        }

        private void GenerateRecurrenceInfos()
        {

            // The three dates come back as display strings, built from the expiration date, the
            // recurrence type and the day interval.
            RecurrenceDates datesInfo = RecurrenceHelper.CalculateRecurrenceDates(
                EcommerceAttributes.RecurrenceAttributesMOD.ExpirationDate,
                EcommerceAttributes.RecurrenceAttributesMOD.RecurrenceType,
                EcommerceAttributes.RecurrenceAttributesMOD.DaysBetweenRecurrences);

            string recurrenceInfo = null;
            // RecurrenceType is held as an int and compared with the enum's value; any type other
            // than MONTHLY or FLEXIBLE leaves the text null, and string.Format renders a null
            // argument as empty.
            if (EcommerceAttributes.RecurrenceAttributesMOD.RecurrenceType == (int)RecurrenceType.MONTHLY)
            {
                recurrenceInfo = TranslationHelper.GetUIString(MessagesEnum.Monthly);
            }
            else if (EcommerceAttributes.RecurrenceAttributesMOD.RecurrenceType == (int)RecurrenceType.FLEXIBLE)
            {
                // For example, a FLEXIBLE schedule with DaysBetweenRecurrences of 15 formats the
                // EveryAfterDays text with 15 as its only argument.
                recurrenceInfo = string.Format(TranslationHelper.GetUIString(MessagesEnum.EveryAfterDays), EcommerceAttributes.RecurrenceAttributesMOD.DaysBetweenRecurrences);
            }

            // The format arguments are, in order: the number of recurrences from the helper, the
            // cadence text, the installment value and the client name.
            this.RecurrenceConfirm = string.Format(
                TranslationHelper.GetUIString(MessagesEnum.RecurrenceConfirm),
                RecurrenceHelper.GenerateNumberOfRecurrences(EcommerceAttributes.RecurrenceAttributesMOD.ExpirationDate, EcommerceAttributes.RecurrenceAttributesMOD.RecurrenceType, EcommerceAttributes.RecurrenceAttributesMOD.DaysBetweenRecurrences), 
                recurrenceInfo,
                NewTransactionMOD.InstallmentValue, 
                NewTransactionMOD.ClientName);

            this.RecurrenceNextDateTitle = TranslationHelper.GetUIString(MessagesEnum.RecurrenceNextDate);
            this.RecurrenceLastDateTitle = TranslationHelper.GetUIString(MessagesEnum.RecurrenceLastDate);
            this.RecurrenceExpirationDateTitle = TranslationHelper.GetUIString(MessagesEnum.ExpirationDate);

            // The helper's start date is shown as the next date, and its end date as the last
            // date.
            this.RecurrenceNextDate = datesInfo.RecurrenceStart;
            this.RecurrenceLastDate = datesInfo.RecurrenceEnd;
            this.RecurrenceExpirationDate = datesInfo.RecurrenceExpiration;
        }
    }
}
