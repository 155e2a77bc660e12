using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using Xunit;

namespace TalbeDex.Tests.Rules
{
    public class TranslationTests
    {
        // The MessagesEnum members the program's code names (grep of "MessagesEnum.X" over its sources),
        // and the two string keys it looks up.
        const string UsedMessages = ""
            + "AllCategories AllPaymentMethods AllStatus AllSupplier AlwaysAsk AlwaysAskBeforePrint Anticipated "
            + "AnticipationRequested Approved BankCheck BankSlip Blocked Cancel CancellationRequested Cancelled Cash Close "
            + "CommunicationError Completed Condensed ContestedSale CurrentMonth Denied Double DoubleHeigth DoubleWidth "
            + "EcommerceMobile EcommerceWeb Email Error ErrorGetPixPlan ErrorPollingTransactionStatusDialoggMessage "
            + "ErrorPrintingPixSaleReceiptMessage EvCashCommunicationProblem EveryAfterDays ExpirationDate "
            + "ExpiredQRCodeDialogMessage ExpiredQRCodeDialogTitle Finances Flexible GenerateQrCodeButton GoToBrowser "
            + "HealthInsurance Incomplete InstallmentOf InstallmentsOf InvalidCPF InvalidCardnumber InvalidDate "
            + "InvalidDaysBetweenRecurrences InvalidDocument InvalidEmail InvalidExpirationDate InvalidLastFour InvalidName "
            + "InvalidPassword InvalidPhoneNumber InvalidRecurrenceExpirationDate InvalidRecurrenceType InvalidSearchName "
            + "InvalidSecurityCode InvitationSent Invite LastMonth LastSevenDays MerchantTerminalNotFound Monthly "
            + "NameAscOrder NameDscOrder NewSale NextMonth NextSevenDays Normal NullRecurrenceType OlderOrder "
            + "OpenOnlineSystemError OperationDetails OperationMayHaveBeenFinished Operations OtherProcessor Paid "
            + "PartiallyCancelled PendingQRCodeDialogMessage PendingQRCodeDialogTitle PendingTransactionError "
            + "PendingTransactionResolution PinPadError Pinpad PinpadMobile PixActivationGoToBrowserButton "
            + "PixActivationModalBulletDailySession PixActivationModalBulletPlanRequired PixActivationModalIntro "
            + "PixActivationModalTitle PixActivationSyncDialogButton PixActivationSyncDialogMessage "
            + "PixActivationSyncDialogTitle PixActivationTaskBarErrorMessage PixActivationTaskBarErrorTitle "
            + "PixActivationTaskBarNotFoundMessage PixActivationTaskBarNotFoundTitle PixActivationTaskBarSuccessMessage "
            + "PixActivationTaskBarSuccessTitle PixTransactionErrorDialogMessage PixTransactionErrorDialogTitle "
            + "PixTransactionErrorTryAgainButton PixTransactionModalAffirmativeButtonText "
            + "PixTransactionModalConfirmationText PixTransactionModalNegativeButtonText "
            + "PixTransactionModalPaymentClientText PixTransactionModalPaymentConnectorsText "
            + "PixTransactionModalPaymentDocumentText PixTransactionModalPaymentValueText PixTransactionModalRedirectText "
            + "PixTransactionModalTitle PixTransactionNotStartedBackToBrowserButton PixTransactionNotStartedCancelSaleButton "
            + "PixTransactionNotStartedDialogMessage PixTransactionNotStartedDialogTitle Print Receipts RecentOrder "
            + "RecurrenceConfirm RecurrenceLastDate RecurrenceNextDate RemoteOperations RemoteTransactionDiscarded "
            + "RemoteTransactionErrorOngoingTransaction RemoteTransactionErrorTryAgain ReprintSuccess Restart RevenueSuccess "
            + "Reversed SaudeService SearchTransactionsError SendReceiptEmailError SendReceiptEmailSuccess "
            + "SendReceiptSmsError SendReceiptSmsSuccess SendRecurrenceContractEmailError SendRecurrenceContractEmailSuccess "
            + "SessionExpired SessionExpiredTitle Sms SplitReceipt Today Tomorrow TransactionCanceledReprintReceipt "
            + "TransactionConfirmedReprintReceipt TransactionReceipt TransactionsTemporarilyDisabled TryAgain "
            + "UnavailableInstallmentsNumber UnavailablePaymentBrand UnexpectedRequestErrorTryAgain UnknownPaymentBrand "
            + "Unpaid ValueAscOrder ValueDscOrder VirtualStore Yesterday"
            + " InsertOrTapCardMessage NewRemoteTransaction";

        // The error keys the API stand-in answers ({"error": KEY}, and the e-commerce ErrorMsg).
        static readonly string[] ServerErrors = { "LOGIN_OR_PASSWORD_INVALID", "LOGGED_USER_NOT_FOUND", "INVALID_TRANSACTION_DATA",
            "INVALID_TRANSACTION_OR_PAYMENT", "PLAN_NOT_FOUND", "MESSAGE_NOT_FOUND", "CREDITCARD_NUMBER_INVALID" };

        static readonly Type[] LabelledEnums = { typeof(DateRangeEnum), typeof(DirectPrinterFontSizeEnum), typeof(ProductEnum),
            typeof(ReceiptSendMethodEnum), typeof(ReceiptStatusEnum), typeof(RecurrenceType), typeof(RevenueCategoryEnum),
            typeof(RevenueSearchOrderEnum), typeof(TransactionSearchOrderEnum), typeof(TransactionStatusMerchantEnum) };

        [Fact]
        public void Every_key_the_program_shows_has_a_text()
        {
            var keys = UsedMessages.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            keys.AddRange(LabelledEnums.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
                .SelectMany(f => f.GetCustomAttributes<I18nAttribute>()).Select(a => a.Message.ToString()));
            keys.AddRange(Enum.GetNames(typeof(IntegratorResultEnum))); // IntegratorResult.Message
            keys.AddRange(ServerErrors);
            // The integrator's messages of the prompts whose text the dialogs show (IntegratorState.Message).
            var shown = new[] { IntegratorStateEnum.AwaitingUserConfirmation, IntegratorStateEnum.AwaitingConfirmationOption, IntegratorStateEnum.TransactionFailed };
            keys.AddRange(typeof(TalbeDex.Integrator.DalsaTra.MessageEnum).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.GetCustomAttributes().Any(a => a.GetType().Name == "StateAttribute" && shown.Contains((IntegratorStateEnum)a.GetType().GetField("State").GetValue(a))))
                .Select(f => f.Name));

            // TranslationHelper gives back the key when no resource holds it; a one-word key may read as itself.
            var resources = new[] { "View", "Server", "Integrator" }.Select(n => new ResourceManager("TalbeDex.UI.Windows.Properties.Localized" + n + "Resources", typeof(TranslationHelper).Assembly));
            var missing = keys.Distinct().Where(k =>
            {
                var text = TranslationHelper.GetUIString(k);
                return string.IsNullOrWhiteSpace(text) || (text == k && resources.All(r => r.GetString(k) == null));
            });
            Assert.Empty(missing);
        }
    }
}
