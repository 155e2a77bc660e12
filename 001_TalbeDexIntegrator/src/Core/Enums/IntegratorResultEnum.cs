/*
 * Lists the outcome codes the integrator reports for an operation, from success through card, PIN
 * pad, network, configuration and input-validation failures. Members have no explicit values, so
 * each one's number is its position counted from 0: ResultAbortedByApp is 0 and
 * ResultOperationSuccessful is 35. Inserting or reordering members shifts the numbers of every
 * later member. ClientInitializeEnum pairs its codes with members of this list.
 */
namespace TalbeDex.Integrator.Core.Enums
{
	public enum IntegratorResultEnum
    {
        ResultAbortedByApp,
        ResultAbortedByCustomer,
        ResultAbortedByOperator,
        ResultBlockedByRepetition,
        ResultCardRemoved,
        ResultChipCardInsertCard,
        ResultClientError,
        ResultDenied,
        ResultDeniedUseChip,
        ResultFileAccessError,
        ResultConnectionErrorRestartApplication,
        ResultConnectionError,
        ResultIntegratorServerConfigError,
        ResultInternalError,
        ResultInvalidCardNetwork,
        ResultInvalidData,
        ResultInvalidSecurityCode,
        ResultInvalidDllPath,
        ResultInvalidFormat,
        ResultInvalidInstallmentsNumber,
        ResultInvalidIP,
        ResultInvalidParams,
        ResultInvalidPassword,
        ResultInvalidPaymentMean,
        ResultInvalidStoreCode,
        ResultInvalidTerminalCode,
        ResultInvalidValue,
        ResultMemoryError,
        ResultMinInstallmentValueInvalid,
        ResultNetworkError,
        /// <summary>
        /// ResultNone is 30, not 0, so default(IntegratorResultEnum) is ResultAbortedByApp rather
        /// than ResultNone.
        /// </summary>
        ResultNone,
        ResultNotAllowed,
        ResultTypedOperationNotAllowed,
        ResultNotAuthorized,
        ResultNotConnected,
        ResultOperationSuccessful,
        ResultPinPadBadlyConnected,
        ResultPinPadError,
        ResultClientConfiguredWithoutPinPad,
        ResultSafeModeError,
        ResultTCPIPError,
        ResultTimeout,
        ResultTransactionError,
        ResultTransactionNotFound,
        ResultTryAgain,
        ResultUnexpectedError,
        ResultUnsafeTransaction,
        ResultVoucherPrintError,
        ResultVoucherReprintError,
        ResultCouldNotCommunicateWithPinPad,
        ResultOperationUnavailable,
        ResultRemoveCard,
        ResultPinPadCurrentlyInUse,
        ResultInvalidDateToReprintReceipt,
        ResultUnableToInitializeSitefFunction
    }
}
