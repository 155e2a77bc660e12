/*
 * Keys for localized UI text. No member has an explicit value, so each member's number is its
 * position counting from 0, and inserting a member anywhere but the end renumbers every member
 * after it. The other enums in this namespace refer to these keys by name through I18n attributes,
 * so several groups here, from the order keys to the revenue categories, label those enums'
 * members. The remaining keys cover updates, card entry prompts, receipts, recurrence and Pix
 * dialogs.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum MessagesEnum
    {
        /// <summary>
        /// CheckingUpdates through ApplyingUpdates belong to the update flow; PreparingUpdates, a
        /// fourth such key, is declared much later, after NoPaymentBrandAvailable.
        /// </summary>
        CheckingUpdates,
        UpdatingApplication,
        ApplyingUpdates,

        NewSale,

        Error,

        ToReceive,
        ApplicationAlreadyRunningMessage,
        Starting,

        RemoveCard,

        ChooseCardSlot,
        MagneticOrChip,
        Typed,

        InsertCard,

        InsertCardMessage,

        Cancel,

        AwaitingPasswordMessage,

        AwaitingPassword,

        ProcessingMessage,

        Processing,
        InstallmentToolTip,

        InstallmentLabel,

        RecurrencePayment,

        InvalidRecurrenceExpirationDate,

        RecurrenceService,

        RecurrenceTreatment,

        OperationSuccess,


        CardNumber,

        AwaitingCardNumber,

        Send,

        ExpirationDate,

        Cvv,

        OperationSuccessMessage,

        AwaitingSecurityCode,

        AwaitingExpireDate,

        Yes,

        No,

        AwaitingAbortConfirmation,

        ConfirmAbort,

        LastFour,

        AwaitingLastFour,

        OK,

        AwaitingConfirmation,

        Operations,

        RemoteOperations,

        /// <summary>
        /// Approved through PartiallyCancelled label TransactionStatusMerchantEnum, with Denied for
        /// its DISAPPROVED member; AllStatus, InvitationSent, Blocked and ContestedSale below
        /// complete that enum.
        /// </summary>
        Approved,

        Completed,

        Denied,

        Incomplete,

        Cancelled,

        CancellationRequested,

        PartiallyCancelled,

        /// <summary>
        /// The six order keys are shared by RevenueSearchOrderEnum and TransactionSearchOrderEnum,
        /// which give RecentOrder to date descending and OlderOrder to date ascending.
        /// </summary>
        RecentOrder,

        ValueDscOrder,

        OlderOrder,

        ValueAscOrder,

        NameAscOrder,

        NameDscOrder,

        AllStatus,
        InvitationSent,

        Blocked,

        ContestedSale,

        NoCategory,
        AllCategories,
        SearchTransactionsError,

        InvalidCardnumber,

        InvalidExpirationDate,

        InvalidSecurityCode,

        InvalidLastFour,

        InvalidEmail,

        InvalidPassword,

        AwaitingConfirmData,

        CPF,

        PhoneNumber,

        InvalidPhoneNumber,

        InvalidCPF,

        InvalidDocument,

        InvalidRecurrenceType,

        OpenOnlineSystemError,

        OperationDetails,


        /// <summary>
        /// Paid through Reversed, together with Cancelled and CancellationRequested above, label
        /// ReceiptStatusEnum, whose first member is spelled PAYED.
        /// </summary>
        Paid,

        Unpaid,

        Anticipated,

        AnticipationRequested,

        Reversed,

        SendReceiptEmailError,

        SendReceiptEmailSuccess,

        SendReceiptSmsError,

        SendReceiptSmsSuccess,

        SendRecurrenceContractEmailError,

        SendRecurrenceContractEmailSuccess,

        CompanyBillNameMessage,

        DisapprovedOperationError,

        ReceiptName,

        ReprintSuccess,

        ReprintError,

        OperationFinished,

        TransactionSuccessfullyCancelled,

        CancelTransactionError,

        CancelTransactionErrorMessage,

        UnexpectedError,

        ValueToReceiveTitle,

        InstallmentOf,

        InstallmentsOf,

        PendingTransactionResolution,

        TransactionConfirmedReprintReceipt,

        TransactionCanceledReprintReceipt,

        OperationMayHaveBeenFinished,

        PendingTransactionError,

        EvCashCommunicationProblem,

        EvCashCommunicationProblemMessage,

        NoPaymentBrandAvailable,
        PreparingUpdates,
        /// <summary>
        /// Today through Tomorrow label DateRangeEnum. Here Tomorrow comes after NextMonth, while
        /// that enum declares it before NextSevenDays; the order does not matter because the
        /// attributes name members, not numbers.
        /// </summary>
        Today,
        Yesterday,
        LastSevenDays,
        CurrentMonth,
        LastMonth,
        NextSevenDays,
        NextMonth,

        Tomorrow,

        Period,

        /// <summary>
        /// Pinpad through EcommerceMobile label the six ProductEnum members in the same order.
        /// </summary>
        Pinpad,

        EcommerceWeb,
        Invite,
        VirtualStore,
        PinpadMobile,
        EcommerceMobile,
        InvalidName,
        InvalidSearchName,
        CatastropheMessage,
        TransactionsTemporarilyDisabled,
        /// <summary>
        /// Normal through DoubleWidth label DirectPrinterFontSizeEnum; UltraCondensed, Expanded and
        /// UltraExpanded have no counterpart in that enum.
        /// </summary>
        Normal,
        Condensed,
        Double,
        DoubleHeigth,
        DoubleWidth,
        UltraCondensed,
        Expanded,
        UltraExpanded,
        AlwaysAskBeforePrint,

        MerchantTerminalNotFound,

        Unauthorized,

        /// <summary>
        /// Sms, Email, Print and AlwaysAsk label ReceiptSendMethodEnum and are listed here in the
        /// reverse of that enum's order.
        /// </summary>
        Sms,

        Email,

        Print,

        AlwaysAsk,

        Income,

        RevenueSuccess,

        InvalidDate,

        Finances,
        Receipts,

        InstallmentCountFormat,

        RemoteTransactionErrorTryAgain,

        RemoteTransactionErrorOngoingTransaction,

        RemoteTransactionDiscarded,

        SessionExpired,

        SessionExpiredTitle,

        Restart,

        TryAgain,

        CommunicationError,

        PinPadError,

        UnknownPaymentBrand,

        UnavailablePaymentBrand,

        UnavailableInstallmentsNumber,
        GetMerchantCatalogError,

        /// <summary>
        /// Flexible and Monthly label RecurrenceType, in the reverse of its member order.
        /// </summary>
        Flexible,

        Monthly,

        EcommerceReceiptName,

        RecurrenceContractName,
        RecurrenceConfirm,
        RecurrenceNextDate,
        RecurrenceLastDate,
        RecurrenceExpirationDate,
        EveryAfterDays,

        InvalidDaysBetweenRecurrences,

        NullRecurrenceType,
        SplitReceipt,
        TransactionReceipt,
        AllSupplier,
        PixTransactionModalTitle,
        PixTransactionModalRedirectText,
        PixTransactionModalConfirmationText,
        PixTransactionModalPaymentValueText,
        PixTransactionModalPaymentClientText,
        PixTransactionModalPaymentDocumentText,
        PixTransactionModalPaymentConnectorsText,
        PixTransactionModalAffirmativeButtonText,
        PixTransactionModalNegativeButtonText,
        /// <summary>
        /// AllPaymentMethods through OneTimePayment label RevenueCategoryEnum: AllPaymentMethods
        /// goes to its None value of 0, and BankCheck goes to its Check member.
        /// </summary>
        AllPaymentMethods,
        Cash,
        BankCheck,
        SaudeService,
        HealthInsurance,
        BankSlip,
        OtherProcessor,
        OneTimePayment,

        NewAvailableVersion,
        RestartNowToUseIt,
        UnexpectedRequestErrorTryAgain,
        /// <summary>
        /// From PendingQRCodeDialogTitle on, the keys come in Title, Message and Button sets, one
        /// set for each dialog or task-bar notice.
        /// </summary>
        PendingQRCodeDialogTitle,
        PendingQRCodeDialogMessage,
        GoToBrowser,
        Close,
        ExpiredQRCodeDialogTitle,
        ExpiredQRCodeDialogMessage,
        GenerateQrCodeButton,
        ErrorPollingTransactionStatusDialoggMessage,
        ErrorGetPixPlan,
        PixActivationModalTitle,
        PixActivationModalIntro,
        PixActivationModalBulletPlanRequired,
        PixActivationModalBulletDailySession,
        PixActivationGoToBrowserButton,
        PixActivationSyncDialogTitle,
        PixActivationSyncDialogMessage,
        PixActivationSyncDialogButton,
        PixActivationTaskBarSuccessTitle,
        PixActivationTaskBarSuccessMessage,
        PixActivationTaskBarErrorTitle,
        PixActivationTaskBarErrorMessage,
        PixActivationTaskBarNotFoundTitle,
        PixActivationTaskBarNotFoundMessage,


        PixTransactionErrorDialogTitle,
        PixTransactionErrorDialogMessage,
        PixTransactionErrorTryAgainButton,
        PixTransactionNotStartedDialogTitle,
        PixTransactionNotStartedDialogMessage,
        PixTransactionNotStartedBackToBrowserButton,
        PixTransactionNotStartedCancelSaleButton,
        ErrorPrintingPixSaleReceiptMessage

    }

}
