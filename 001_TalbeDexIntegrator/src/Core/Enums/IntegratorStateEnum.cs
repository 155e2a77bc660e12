/*
 * Names the stages an operation can pass through: connecting and processing, the many Awaiting
 * steps where a value or choice is needed back, card handling prompts, and the success, failure
 * and print endings. Members are numbered implicitly from 0, so Connecting is the enum's default
 * value.
 */
namespace TalbeDex.Integrator.Core.Enums
{
    public enum IntegratorStateEnum
    {
        Connecting,
        CardError,
        Starting,
        Processing,
        AwaitingUserConfirmation,
        AwaitingMenuOption,
        AwaitingCancelOption,
        AwaitingAbortOption,
        AwaitingAbortConfirmation,
        AwaitingCardNumber,
        AwaitingCardNumberAllowBack,
        AwaitingExpireDate,
        AwaitingLastFour,
        InvalidLastFour,
        AwaitingSecurityCode,
        InsertCard,
        InsertOrTapCard,
        RemoveCard,
        AwaitingBoardingFee,
        AwaitingServiceTax,
        AwaitingCashValue,
        AwaitingWithdraw,
        ExceedsFee,
        AwaitingPassword,
        AwaitingPasswordNonAbortable,
        Authorizing,
        AwaitingPrintConfirmation,
        TransactionFailed,
        AwaitingInstallmentsNumber,
        AwaitingFullDate,
        AwaitingSupervisorCode,
        AwaitingReprintOption,
        AwaitingDocNumber,
        AwaitingConfirmationOption,
        OperationSuccess,
        OperationSuccessRemoveCard,
        OperationFinished,
        OperationSuccessPrintFailed,
        TypedOrCard,
        AwaitingAmountValue,
        Print,
    }
}
