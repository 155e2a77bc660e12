namespace TalbeDex.UI.Windows.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class LocalizedViewResources
    {
        static System.Resources.ResourceManager resourceMan;

        static System.Globalization.CultureInfo resourceCulture;

        internal LocalizedViewResources()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    resourceMan = new System.Resources.ResourceManager("TalbeDex.UI.Windows.Properties.LocalizedViewResources", typeof(LocalizedViewResources).Assembly);
                }

                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string About
        {
            get
            {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }

        public static string AboutBottomMessage
        {
            get
            {
                return ResourceManager.GetString("AboutBottomMessage", resourceCulture);
            }
        }

        public static string AdditionalInformation
        {
            get
            {
                return ResourceManager.GetString("AdditionalInformation", resourceCulture);
            }
        }

        public static string AddRevenueError
        {
            get
            {
                return ResourceManager.GetString("AddRevenueError", resourceCulture);
            }
        }

        public static string AllCategories
        {
            get
            {
                return ResourceManager.GetString("AllCategories", resourceCulture);
            }
        }

        public static string AllStatus
        {
            get
            {
                return ResourceManager.GetString("AllStatus", resourceCulture);
            }
        }

        public static string AlwaysAsk
        {
            get
            {
                return ResourceManager.GetString("AlwaysAsk", resourceCulture);
            }
        }

        public static string AlwaysAskBeforePrint
        {
            get
            {
                return ResourceManager.GetString("AlwaysAskBeforePrint", resourceCulture);
            }
        }

        public static string Anticipated
        {
            get
            {
                return ResourceManager.GetString("Anticipated", resourceCulture);
            }
        }

        public static string AnticipationRequested
        {
            get
            {
                return ResourceManager.GetString("AnticipationRequested", resourceCulture);
            }
        }

        public static string AnticipationValue
        {
            get
            {
                return ResourceManager.GetString("AnticipationValue", resourceCulture);
            }
        }

        public static string ApplicationAlreadyRunningMessage
        {
            get
            {
                return ResourceManager.GetString("ApplicationAlreadyRunningMessage", resourceCulture);
            }
        }

        public static string ApplyingUpdates
        {
            get
            {
                return ResourceManager.GetString("ApplyingUpdates", resourceCulture);
            }
        }

        public static string ApprovalCode
        {
            get
            {
                return ResourceManager.GetString("ApprovalCode", resourceCulture);
            }
        }

        public static string Approved
        {
            get
            {
                return ResourceManager.GetString("Approved", resourceCulture);
            }
        }

        public static string Authorization
        {
            get
            {
                return ResourceManager.GetString("Authorization", resourceCulture);
            }
        }

        public static string Authorizing
        {
            get
            {
                return ResourceManager.GetString("Authorizing", resourceCulture);
            }
        }

        public static string AwaitingAbortConfirmation
        {
            get
            {
                return ResourceManager.GetString("AwaitingAbortConfirmation", resourceCulture);
            }
        }

        public static string AwaitingCardNumber
        {
            get
            {
                return ResourceManager.GetString("AwaitingCardNumber", resourceCulture);
            }
        }

        public static string AwaitingCardRetry
        {
            get
            {
                return ResourceManager.GetString("AwaitingCardRetry", resourceCulture);
            }
        }

        public static string AwaitingConfirmation
        {
            get
            {
                return ResourceManager.GetString("AwaitingConfirmation", resourceCulture);
            }
        }

        public static string AwaitingConfirmData
        {
            get
            {
                return ResourceManager.GetString("AwaitingConfirmData", resourceCulture);
            }
        }

        public static string AwaitingExpireDate
        {
            get
            {
                return ResourceManager.GetString("AwaitingExpireDate", resourceCulture);
            }
        }

        public static string AwaitingLastFour
        {
            get
            {
                return ResourceManager.GetString("AwaitingLastFour", resourceCulture);
            }
        }

        public static string AwaitingPassword
        {
            get
            {
                return ResourceManager.GetString("AwaitingPassword", resourceCulture);
            }
        }

        public static string AwaitingPasswordMessage
        {
            get
            {
                return ResourceManager.GetString("AwaitingPasswordMessage", resourceCulture);
            }
        }

        public static string AwaitingPrintConfirmation
        {
            get
            {
                return ResourceManager.GetString("AwaitingPrintConfirmation", resourceCulture);
            }
        }

        public static string AwaitingSecurityCode
        {
            get
            {
                return ResourceManager.GetString("AwaitingSecurityCode", resourceCulture);
            }
        }

        public static string AwaitLastFour
        {
            get
            {
                return ResourceManager.GetString("AwaitLastFour", resourceCulture);
            }
        }

        public static string AwaitSecurityCode
        {
            get
            {
                return ResourceManager.GetString("AwaitSecurityCode", resourceCulture);
            }
        }

        public static string BankCheck
        {
            get
            {
                return ResourceManager.GetString("BankCheck", resourceCulture);
            }
        }

        public static string Blocked
        {
            get
            {
                return ResourceManager.GetString("Blocked", resourceCulture);
            }
        }

        public static string Bold
        {
            get
            {
                return ResourceManager.GetString("Bold", resourceCulture);
            }
        }

        public static string BootOnStartup
        {
            get
            {
                return ResourceManager.GetString("BootOnStartup", resourceCulture);
            }
        }

        public static string Calculate
        {
            get
            {
                return ResourceManager.GetString("Calculate", resourceCulture);
            }
        }

        public static string Cancel
        {
            get
            {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        public static string CancellationRequested
        {
            get
            {
                return ResourceManager.GetString("CancellationRequested", resourceCulture);
            }
        }

        public static string Cancelled
        {
            get
            {
                return ResourceManager.GetString("Cancelled", resourceCulture);
            }
        }

        public static string CancelOperation
        {
            get
            {
                return ResourceManager.GetString("CancelOperation", resourceCulture);
            }
        }

        public static string CancelOperationWarning
        {
            get
            {
                return ResourceManager.GetString("CancelOperationWarning", resourceCulture);
            }
        }

        public static string CancelTransactionError
        {
            get
            {
                return ResourceManager.GetString("CancelTransactionError", resourceCulture);
            }
        }

        public static string CancelTransactionErrorMessage
        {
            get
            {
                return ResourceManager.GetString("CancelTransactionErrorMessage", resourceCulture);
            }
        }

        public static string Card
        {
            get
            {
                return ResourceManager.GetString("Card", resourceCulture);
            }
        }

        public static string CardError
        {
            get
            {
                return ResourceManager.GetString("CardError", resourceCulture);
            }
        }

        public static string CardErrorSwipeCard
        {
            get
            {
                return ResourceManager.GetString("CardErrorSwipeCard", resourceCulture);
            }
        }

        public static string CardNetwork
        {
            get
            {
                return ResourceManager.GetString("CardNetwork", resourceCulture);
            }
        }

        public static string CardNotInsertedProperly
        {
            get
            {
                return ResourceManager.GetString("CardNotInsertedProperly", resourceCulture);
            }
        }

        public static string CardNumber
        {
            get
            {
                return ResourceManager.GetString("CardNumber", resourceCulture);
            }
        }

        public static string CardReadError
        {
            get
            {
                return ResourceManager.GetString("CardReadError", resourceCulture);
            }
        }

        public static string Cash
        {
            get
            {
                return ResourceManager.GetString("Cash", resourceCulture);
            }
        }

        public static string CatastropheMessage
        {
            get
            {
                return ResourceManager.GetString("CatastropheMessage", resourceCulture);
            }
        }

        public static string Category
        {
            get
            {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }

        public static string CheckingUpdates
        {
            get
            {
                return ResourceManager.GetString("CheckingUpdates", resourceCulture);
            }
        }

        public static string chipSalePage
        {
            get
            {
                return ResourceManager.GetString("chipSalePage", resourceCulture);
            }
        }

        public static string ChooseCardSlot
        {
            get
            {
                return ResourceManager.GetString("ChooseCardSlot", resourceCulture);
            }
        }

        public static string ChooseEmailOrSms
        {
            get
            {
                return ResourceManager.GetString("ChooseEmailOrSms", resourceCulture);
            }
        }

        public static string Clear
        {
            get
            {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }

        public static string ClientDocument
        {
            get
            {
                return ResourceManager.GetString("ClientDocument", resourceCulture);
            }
        }

        public static string ClientName
        {
            get
            {
                return ResourceManager.GetString("ClientName", resourceCulture);
            }
        }

        public static string Close
        {
            get
            {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }

        public static string CloseApplication
        {
            get
            {
                return ResourceManager.GetString("CloseApplication", resourceCulture);
            }
        }

        public static string CommunicationError
        {
            get
            {
                return ResourceManager.GetString("CommunicationError", resourceCulture);
            }
        }

        public static string CompanyBillNameMessage
        {
            get
            {
                return ResourceManager.GetString("CompanyBillNameMessage", resourceCulture);
            }
        }

        public static string Completed
        {
            get
            {
                return ResourceManager.GetString("Completed", resourceCulture);
            }
        }

        public static string Condensed
        {
            get
            {
                return ResourceManager.GetString("Condensed", resourceCulture);
            }
        }

        public static string ConfirmAbort
        {
            get
            {
                return ResourceManager.GetString("ConfirmAbort", resourceCulture);
            }
        }

        public static string Connecting
        {
            get
            {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }

        public static string ContactAddress
        {
            get
            {
                return ResourceManager.GetString("ContactAddress", resourceCulture);
            }
        }

        public static string ContactPhone
        {
            get
            {
                return ResourceManager.GetString("ContactPhone", resourceCulture);
            }
        }

        public static string ContestedSale
        {
            get
            {
                return ResourceManager.GetString("ContestedSale", resourceCulture);
            }
        }

        public static string CPF
        {
            get
            {
                return ResourceManager.GetString("CPF", resourceCulture);
            }
        }

        public static string Credit
        {
            get
            {
                return ResourceManager.GetString("Credit", resourceCulture);
            }
        }

        public static string CurrentMonth
        {
            get
            {
                return ResourceManager.GetString("CurrentMonth", resourceCulture);
            }
        }

        public static string Cvv
        {
            get
            {
                return ResourceManager.GetString("Cvv", resourceCulture);
            }
        }

        public static string Date
        {
            get
            {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }

        public static string Debit
        {
            get
            {
                return ResourceManager.GetString("Debit", resourceCulture);
            }
        }

        public static string DefaultReceipMethod
        {
            get
            {
                return ResourceManager.GetString("DefaultReceipMethod", resourceCulture);
            }
        }

        public static string Denied
        {
            get
            {
                return ResourceManager.GetString("Denied", resourceCulture);
            }
        }

        public static string Deposits
        {
            get
            {
                return ResourceManager.GetString("Deposits", resourceCulture);
            }
        }

        public static string DifferentCardFromTransaction
        {
            get
            {
                return ResourceManager.GetString("DifferentCardFromTransaction", resourceCulture);
            }
        }

        public static string DirectPrint
        {
            get
            {
                return ResourceManager.GetString("DirectPrint", resourceCulture);
            }
        }

        public static string DirectPrintInfo
        {
            get
            {
                return ResourceManager.GetString("DirectPrintInfo", resourceCulture);
            }
        }

        public static string DisapprovedOperationError
        {
            get
            {
                return ResourceManager.GetString("DisapprovedOperationError", resourceCulture);
            }
        }

        public static string Document
        {
            get
            {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }

        public static string Double
        {
            get
            {
                return ResourceManager.GetString("Double", resourceCulture);
            }
        }

        public static string DoubleHeigth
        {
            get
            {
                return ResourceManager.GetString("DoubleHeigth", resourceCulture);
            }
        }

        public static string DoubleWidth
        {
            get
            {
                return ResourceManager.GetString("DoubleWidth", resourceCulture);
            }
        }

        public static string EcommerceMobile
        {
            get
            {
                return ResourceManager.GetString("EcommerceMobile", resourceCulture);
            }
        }

        public static string EcommerceWeb
        {
            get
            {
                return ResourceManager.GetString("EcommerceWeb", resourceCulture);
            }
        }

        public static string Email
        {
            get
            {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }

        public static string EmptyList
        {
            get
            {
                return ResourceManager.GetString("EmptyList", resourceCulture);
            }
        }

        public static string EndingLines
        {
            get
            {
                return ResourceManager.GetString("EndingLines", resourceCulture);
            }
        }

        public static string Error
        {
            get
            {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        public static string EvCashCommunicationProblem
        {
            get
            {
                return ResourceManager.GetString("EvCashCommunicationProblem", resourceCulture);
            }
        }

        public static string EvCashCommunicationProblemMessage
        {
            get
            {
                return ResourceManager.GetString("EvCashCommunicationProblemMessage", resourceCulture);
            }
        }

        public static string TalbeDexIG
        {
            get
            {
                return ResourceManager.GetString("TalbeDexIG", resourceCulture);
            }
        }

        public static string Expanded
        {
            get
            {
                return ResourceManager.GetString("Expanded", resourceCulture);
            }
        }

        public static string ExpectedReceiptDate
        {
            get
            {
                return ResourceManager.GetString("ExpectedReceiptDate", resourceCulture);
            }
        }

        public static string ExpirationDate
        {
            get
            {
                return ResourceManager.GetString("ExpirationDate", resourceCulture);
            }
        }

        public static string Finish
        {
            get
            {
                return ResourceManager.GetString("Finish", resourceCulture);
            }
        }

        public static string FontSize
        {
            get
            {
                return ResourceManager.GetString("FontSize", resourceCulture);
            }
        }

        public static string FontWidth
        {
            get
            {
                return ResourceManager.GetString("FontWidth", resourceCulture);
            }
        }

        public static string From
        {
            get
            {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }

        public static string HistoryGridCategoryNoCategory
        {
            get
            {
                return ResourceManager.GetString("HistoryGridCategoryNoCategory", resourceCulture);
            }
        }

        public static string Income
        {
            get
            {
                return ResourceManager.GetString("Income", resourceCulture);
            }
        }

        public static string Incomplete
        {
            get
            {
                return ResourceManager.GetString("Incomplete", resourceCulture);
            }
        }

        public static string InsertCard
        {
            get
            {
                return ResourceManager.GetString("InsertCard", resourceCulture);
            }
        }

        public static string InsertCardMessage
        {
            get
            {
                return ResourceManager.GetString("InsertCardMessage", resourceCulture);
            }
        }

        public static string InstallmentLabel
        {
            get
            {
                return ResourceManager.GetString("InstallmentLabel", resourceCulture);
            }
        }

        public static string InstallmentNumber
        {
            get
            {
                return ResourceManager.GetString("InstallmentNumber", resourceCulture);
            }
        }

        public static string InstallmentOf
        {
            get
            {
                return ResourceManager.GetString("InstallmentOf", resourceCulture);
            }
        }

        public static string Installments
        {
            get
            {
                return ResourceManager.GetString("Installments", resourceCulture);
            }
        }

        public static string InstallmentsOf
        {
            get
            {
                return ResourceManager.GetString("InstallmentsOf", resourceCulture);
            }
        }

        public static string InstallmentToolTip
        {
            get
            {
                return ResourceManager.GetString("InstallmentToolTip", resourceCulture);
            }
        }

        public static string InstallmentValue
        {
            get
            {
                return ResourceManager.GetString("InstallmentValue", resourceCulture);
            }
        }

        public static string InvalidCardnumber
        {
            get
            {
                return ResourceManager.GetString("InvalidCardnumber", resourceCulture);
            }
        }

        public static string InvalidCPF
        {
            get
            {
                return ResourceManager.GetString("InvalidCPF", resourceCulture);
            }
        }

        public static string InvalidDocument
        {
            get
            {
                return ResourceManager.GetString("InvalidDocument", resourceCulture);
            }
        }

        public static string InvalidEmail
        {
            get
            {
                return ResourceManager.GetString("InvalidEmail", resourceCulture);
            }
        }

        public static string InvalidExpirationDate
        {
            get
            {
                return ResourceManager.GetString("InvalidExpirationDate", resourceCulture);
            }
        }

        public static string InvalidLastFour
        {
            get
            {
                return ResourceManager.GetString("InvalidLastFour", resourceCulture);
            }
        }

        public static string InvalidName
        {
            get
            {
                return ResourceManager.GetString("InvalidName", resourceCulture);
            }
        }

        public static string InvalidPassword
        {
            get
            {
                return ResourceManager.GetString("InvalidPassword", resourceCulture);
            }
        }

        public static string InvalidPhoneNumber
        {
            get
            {
                return ResourceManager.GetString("InvalidPhoneNumber", resourceCulture);
            }
        }

        public static string InvalidSecurityCode
        {
            get
            {
                return ResourceManager.GetString("InvalidSecurityCode", resourceCulture);
            }
        }

        public static string InvitationSent
        {
            get
            {
                return ResourceManager.GetString("InvitationSent", resourceCulture);
            }
        }

        public static string Invite
        {
            get
            {
                return ResourceManager.GetString("Invite", resourceCulture);
            }
        }

        public static string LastMonth
        {
            get
            {
                return ResourceManager.GetString("LastMonth", resourceCulture);
            }
        }

        public static string LastSevenDays
        {
            get
            {
                return ResourceManager.GetString("LastSevenDays", resourceCulture);
            }
        }

        public static string LeftMargin
        {
            get
            {
                return ResourceManager.GetString("LeftMargin", resourceCulture);
            }
        }

        public static string Login
        {
            get
            {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }

        public static string LogOut
        {
            get
            {
                return ResourceManager.GetString("LogOut", resourceCulture);
            }
        }

        public static string MagneticOrChip
        {
            get
            {
                return ResourceManager.GetString("MagneticOrChip", resourceCulture);
            }
        }

        public static string NameAscOrder
        {
            get
            {
                return ResourceManager.GetString("NameAscOrder", resourceCulture);
            }
        }

        public static string NameDscOrder
        {
            get
            {
                return ResourceManager.GetString("NameDscOrder", resourceCulture);
            }
        }

        public static string NewSale
        {
            get
            {
                return ResourceManager.GetString("NewSale", resourceCulture);
            }
        }

        public static string No
        {
            get
            {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        public static string NoPaymentBrandAvailable
        {
            get
            {
                return ResourceManager.GetString("NoPaymentBrandAvailable", resourceCulture);
            }
        }

        public static string Normal
        {
            get
            {
                return ResourceManager.GetString("Normal", resourceCulture);
            }
        }

        public static string NumberOfChecks
        {
            get
            {
                return ResourceManager.GetString("NumberOfChecks", resourceCulture);
            }
        }

        public static string OK
        {
            get
            {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }

        public static string OlderOrder
        {
            get
            {
                return ResourceManager.GetString("OlderOrder", resourceCulture);
            }
        }

        public static string OnlinePayment
        {
            get
            {
                return ResourceManager.GetString("OnlinePayment", resourceCulture);
            }
        }

        public static string OpenOnlineSystem
        {
            get
            {
                return ResourceManager.GetString("OpenOnlineSystem", resourceCulture);
            }
        }

        public static string OpenOnlineSystemError
        {
            get
            {
                return ResourceManager.GetString("OpenOnlineSystemError", resourceCulture);
            }
        }

        public static string Operation
        {
            get
            {
                return ResourceManager.GetString("Operation", resourceCulture);
            }
        }

        public static string OperationDate
        {
            get
            {
                return ResourceManager.GetString("OperationDate", resourceCulture);
            }
        }

        public static string OperationDetails
        {
            get
            {
                return ResourceManager.GetString("OperationDetails", resourceCulture);
            }
        }

        public static string OperationFailure
        {
            get
            {
                return ResourceManager.GetString("OperationFailure", resourceCulture);
            }
        }

        public static string OperationFinished
        {
            get
            {
                return ResourceManager.GetString("OperationFinished", resourceCulture);
            }
        }

        public static string OperationFinishedMessage
        {
            get
            {
                return ResourceManager.GetString("OperationFinishedMessage", resourceCulture);
            }
        }

        public static string OperationMayHaveBeenFinished
        {
            get
            {
                return ResourceManager.GetString("OperationMayHaveBeenFinished", resourceCulture);
            }
        }

        public static string OperationNumber
        {
            get
            {
                return ResourceManager.GetString("OperationNumber", resourceCulture);
            }
        }

        public static string Operations
        {
            get
            {
                return ResourceManager.GetString("Operations", resourceCulture);
            }
        }

        public static string OperationSuccess
        {
            get
            {
                return ResourceManager.GetString("OperationSuccess", resourceCulture);
            }
        }

        public static string OperationSuccessMessage
        {
            get
            {
                return ResourceManager.GetString("OperationSuccessMessage", resourceCulture);
            }
        }

        public static string OperationValue
        {
            get
            {
                return ResourceManager.GetString("OperationValue", resourceCulture);
            }
        }

        public static string Order
        {
            get
            {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }

        public static string Paid
        {
            get
            {
                return ResourceManager.GetString("Paid", resourceCulture);
            }
        }

        public static string PartiallyCancelled
        {
            get
            {
                return ResourceManager.GetString("PartiallyCancelled", resourceCulture);
            }
        }

        public static string Password
        {
            get
            {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }

        public static string PaymentBrand
        {
            get
            {
                return ResourceManager.GetString("PaymentBrand", resourceCulture);
            }
        }

        public static string PendingTransactionError
        {
            get
            {
                return ResourceManager.GetString("PendingTransactionError", resourceCulture);
            }
        }

        public static string PendingTransactionResolution
        {
            get
            {
                return ResourceManager.GetString("PendingTransactionResolution", resourceCulture);
            }
        }

        public static string Period
        {
            get
            {
                return ResourceManager.GetString("Period", resourceCulture);
            }
        }

        public static string PhoneNumber
        {
            get
            {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }

        public static string Pinpad
        {
            get
            {
                return ResourceManager.GetString("Pinpad", resourceCulture);
            }
        }

        public static string PinPadError
        {
            get
            {
                return ResourceManager.GetString("PinPadError", resourceCulture);
            }
        }

        public static string PinpadMobile
        {
            get
            {
                return ResourceManager.GetString("PinpadMobile", resourceCulture);
            }
        }

        public static string PreparingUpdates
        {
            get
            {
                return ResourceManager.GetString("PreparingUpdates", resourceCulture);
            }
        }

        public static string Print
        {
            get
            {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }

        public static string Printer
        {
            get
            {
                return ResourceManager.GetString("Printer", resourceCulture);
            }
        }

        public static string PrinterPreferences
        {
            get
            {
                return ResourceManager.GetString("PrinterPreferences", resourceCulture);
            }
        }

        public static string PrintTestPage
        {
            get
            {
                return ResourceManager.GetString("PrintTestPage", resourceCulture);
            }
        }

        public static string Processing
        {
            get
            {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }

        public static string Receipt
        {
            get
            {
                return ResourceManager.GetString("Receipt", resourceCulture);
            }
        }

        public static string ReceiptName
        {
            get
            {
                return ResourceManager.GetString("ReceiptName", resourceCulture);
            }
        }

        public static string ReceiptSendMethod
        {
            get
            {
                return ResourceManager.GetString("ReceiptSendMethod", resourceCulture);
            }
        }

        public static string ReceiptValue
        {
            get
            {
                return ResourceManager.GetString("ReceiptValue", resourceCulture);
            }
        }

        public static string ReceivedDate
        {
            get
            {
                return ResourceManager.GetString("ReceivedDate", resourceCulture);
            }
        }

        public static string RecentOrder
        {
            get
            {
                return ResourceManager.GetString("RecentOrder", resourceCulture);
            }
        }

        public static string RemoteOperations
        {
            get
            {
                return ResourceManager.GetString("RemoteOperations", resourceCulture);
            }
        }

        public static string RegisterOnly
        {
            get
            {
                return ResourceManager.GetString("RegisterOnly", resourceCulture);
            }
        }

        public static string RemoveAnyCard
        {
            get
            {
                return ResourceManager.GetString("RemoveAnyCard", resourceCulture);
            }
        }

        public static string RemoveCard
        {
            get
            {
                return ResourceManager.GetString("RemoveCard", resourceCulture);
            }
        }

        public static string RemoveCardTitle
        {
            get
            {
                return ResourceManager.GetString("RemoveCardTitle", resourceCulture);
            }
        }

        public static string ReprintError
        {
            get
            {
                return ResourceManager.GetString("ReprintError", resourceCulture);
            }
        }

        public static string ReprintReceipt
        {
            get
            {
                return ResourceManager.GetString("ReprintReceipt", resourceCulture);
            }
        }

        public static string ReprintSuccess
        {
            get
            {
                return ResourceManager.GetString("ReprintSuccess", resourceCulture);
            }
        }

        public static string ResetPreferences
        {
            get
            {
                return ResourceManager.GetString("ResetPreferences", resourceCulture);
            }
        }

        public static string Return
        {
            get
            {
                return ResourceManager.GetString("Return", resourceCulture);
            }
        }

        public static string RevenueSuccess
        {
            get
            {
                return ResourceManager.GetString("RevenueSuccess", resourceCulture);
            }
        }

        public static string Reversed
        {
            get
            {
                return ResourceManager.GetString("Reversed", resourceCulture);
            }
        }

        public static string SaudeService
        {
            get
            {
                return ResourceManager.GetString("SaudeService", resourceCulture);
            }
        }

        public static string Save
        {
            get
            {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }

        public static string Search
        {
            get
            {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }

        public static string SearchLimit
        {
            get
            {
                return ResourceManager.GetString("SearchLimit", resourceCulture);
            }
        }

        public static string SearchTransactionsError
        {
            get
            {
                return ResourceManager.GetString("SearchTransactionsError", resourceCulture);
            }
        }

        public static string SeeRemoteOperations
        {
            get
            {
                return ResourceManager.GetString("SeeRemoteOperations", resourceCulture);
            }
        }

        public static string Send
        {
            get
            {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }

        public static string SendReceipt
        {
            get
            {
                return ResourceManager.GetString("SendReceipt", resourceCulture);
            }
        }

        public static string SendReceiptByEmail
        {
            get
            {
                return ResourceManager.GetString("SendReceiptByEmail", resourceCulture);
            }
        }

        public static string SendReceiptBySms
        {
            get
            {
                return ResourceManager.GetString("SendReceiptBySms", resourceCulture);
            }
        }

        public static string SendReceiptEmailError
        {
            get
            {
                return ResourceManager.GetString("SendReceiptEmailError", resourceCulture);
            }
        }

        public static string SendReceiptEmailSuccess
        {
            get
            {
                return ResourceManager.GetString("SendReceiptEmailSuccess", resourceCulture);
            }
        }

        public static string SendReceiptSmsError
        {
            get
            {
                return ResourceManager.GetString("SendReceiptSmsError", resourceCulture);
            }
        }

        public static string SendReceiptSmsSuccess
        {
            get
            {
                return ResourceManager.GetString("SendReceiptSmsSuccess", resourceCulture);
            }
        }

        public static string Settings
        {
            get
            {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }

        public static string Sms
        {
            get
            {
                return ResourceManager.GetString("Sms", resourceCulture);
            }
        }

        public static string Starting
        {
            get
            {
                return ResourceManager.GetString("Starting", resourceCulture);
            }
        }

        public static string Status
        {
            get
            {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }

        public static string Technology
        {
            get
            {
                return ResourceManager.GetString("Technology", resourceCulture);
            }
        }

        public static string Tecnology
        {
            get
            {
                return ResourceManager.GetString("Tecnology", resourceCulture);
            }
        }

        public static string To
        {
            get
            {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }

        public static string Today
        {
            get
            {
                return ResourceManager.GetString("Today", resourceCulture);
            }
        }

        public static string TopMargin
        {
            get
            {
                return ResourceManager.GetString("TopMargin", resourceCulture);
            }
        }

        public static string ToReceive
        {
            get
            {
                return ResourceManager.GetString("ToReceive", resourceCulture);
            }
        }

        public static string TransactionCancelConfirmation
        {
            get
            {
                return ResourceManager.GetString("TransactionCancelConfirmation", resourceCulture);
            }
        }

        public static string TransactionCanceledReprintReceipt
        {
            get
            {
                return ResourceManager.GetString("TransactionCanceledReprintReceipt", resourceCulture);
            }
        }

        public static string TransactionConfirmedReprintReceipt
        {
            get
            {
                return ResourceManager.GetString("TransactionConfirmedReprintReceipt", resourceCulture);
            }
        }

        public static string TransactionNumberFormat
        {
            get
            {
                return ResourceManager.GetString("TransactionNumberFormat", resourceCulture);
            }
        }

        public static string TransactionsTemporarilyDisabled
        {
            get
            {
                return ResourceManager.GetString("TransactionsTemporarilyDisabled", resourceCulture);
            }
        }

        public static string TransactionSuccessfullyCancelled
        {
            get
            {
                return ResourceManager.GetString("TransactionSuccessfullyCancelled", resourceCulture);
            }
        }

        public static string TryAgain
        {
            get
            {
                return ResourceManager.GetString("TryAgain", resourceCulture);
            }
        }

        public static string TryAgainLater
        {
            get
            {
                return ResourceManager.GetString("TryAgainLater", resourceCulture);
            }
        }

        public static string TypeCVV
        {
            get
            {
                return ResourceManager.GetString("TypeCVV", resourceCulture);
            }
        }

        public static string Typed
        {
            get
            {
                return ResourceManager.GetString("Typed", resourceCulture);
            }
        }

        public static string TypeLastFourDigits
        {
            get
            {
                return ResourceManager.GetString("TypeLastFourDigits", resourceCulture);
            }
        }

        public static string UltraCondensed
        {
            get
            {
                return ResourceManager.GetString("UltraCondensed", resourceCulture);
            }
        }

        public static string UltraExpanded
        {
            get
            {
                return ResourceManager.GetString("UltraExpanded", resourceCulture);
            }
        }

        public static string UnexpectedError
        {
            get
            {
                return ResourceManager.GetString("UnexpectedError", resourceCulture);
            }
        }

        public static string Unpaid
        {
            get
            {
                return ResourceManager.GetString("Unpaid", resourceCulture);
            }
        }

        public static string UpdatingApplication
        {
            get
            {
                return ResourceManager.GetString("UpdatingApplication", resourceCulture);
            }
        }

        public static string UserName
        {
            get
            {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }

        public static string Value
        {
            get
            {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }

        public static string ValueAscOrder
        {
            get
            {
                return ResourceManager.GetString("ValueAscOrder", resourceCulture);
            }
        }

        public static string ValueDscOrder
        {
            get
            {
                return ResourceManager.GetString("ValueDscOrder", resourceCulture);
            }
        }

        public static string ValueToReceive
        {
            get
            {
                return ResourceManager.GetString("ValueToReceive", resourceCulture);
            }
        }

        public static string ValueToReceiveTitle
        {
            get
            {
                return ResourceManager.GetString("ValueToReceiveTitle", resourceCulture);
            }
        }

        public static string Version
        {
            get
            {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }

        public static string VirtualStore
        {
            get
            {
                return ResourceManager.GetString("VirtualStore", resourceCulture);
            }
        }

        public static string Yes
        {
            get
            {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }

        public static string Yesterday
        {
            get
            {
                return ResourceManager.GetString("Yesterday", resourceCulture);
            }
        }
    }
}
