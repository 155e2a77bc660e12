namespace TalbeDex.UI.Windows.Properties {
    /// <summary>
    ///   Uma classe de recurso de tipo de alta segurança, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizedIntegratorResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizedIntegratorResources() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TalbeDex.UI.Windows.Properties.LocalizedIntegratorResources", typeof(LocalizedIntegratorResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam esta classe de recurso de tipo de alta segurança.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Authorizing {
            get {
                return ResourceManager.GetString("Authorizing", resourceCulture);
            }
        }
        
        internal static string AwaitingAbortConfirmation {
            get {
                return ResourceManager.GetString("AwaitingAbortConfirmation", resourceCulture);
            }
        }
        
        internal static string AwaitingAbortOption {
            get {
                return ResourceManager.GetString("AwaitingAbortOption", resourceCulture);
            }
        }
        
        internal static string AwaitingBoardingFee {
            get {
                return ResourceManager.GetString("AwaitingBoardingFee", resourceCulture);
            }
        }
        
        internal static string AwaitingCancelOption {
            get {
                return ResourceManager.GetString("AwaitingCancelOption", resourceCulture);
            }
        }
        
        internal static string AwaitingCardNumber {
            get {
                return ResourceManager.GetString("AwaitingCardNumber", resourceCulture);
            }
        }
        
        internal static string AwaitingCardRetry {
            get {
                return ResourceManager.GetString("AwaitingCardRetry", resourceCulture);
            }
        }
        
        internal static string AwaitingCashValue {
            get {
                return ResourceManager.GetString("AwaitingCashValue", resourceCulture);
            }
        }
        
        internal static string AwaitingConfirmationOption {
            get {
                return ResourceManager.GetString("AwaitingConfirmationOption", resourceCulture);
            }
        }
        
        internal static string AwaitingDocNumber {
            get {
                return ResourceManager.GetString("AwaitingDocNumber", resourceCulture);
            }
        }
        
        internal static string AwaitingExpireDate {
            get {
                return ResourceManager.GetString("AwaitingExpireDate", resourceCulture);
            }
        }
        
        internal static string AwaitingFullDate {
            get {
                return ResourceManager.GetString("AwaitingFullDate", resourceCulture);
            }
        }
        
        internal static string AwaitingInstallmentsNumber {
            get {
                return ResourceManager.GetString("AwaitingInstallmentsNumber", resourceCulture);
            }
        }
        
        internal static string AwaitingLastFour {
            get {
                return ResourceManager.GetString("AwaitingLastFour", resourceCulture);
            }
        }
        
        internal static string AwaitingMenuOption {
            get {
                return ResourceManager.GetString("AwaitingMenuOption", resourceCulture);
            }
        }
        
        internal static string AwaitingPassword {
            get {
                return ResourceManager.GetString("AwaitingPassword", resourceCulture);
            }
        }
        
        internal static string AwaitingReprintConfirmation {
            get {
                return ResourceManager.GetString("AwaitingReprintConfirmation", resourceCulture);
            }
        }
        
        internal static string AwaitingReprintOption {
            get {
                return ResourceManager.GetString("AwaitingReprintOption", resourceCulture);
            }
        }
        
        internal static string AwaitingSecurityCode {
            get {
                return ResourceManager.GetString("AwaitingSecurityCode", resourceCulture);
            }
        }
        
        internal static string AwaitingServiceTax {
            get {
                return ResourceManager.GetString("AwaitingServiceTax", resourceCulture);
            }
        }
        
        internal static string AwaitingSupervisorCode {
            get {
                return ResourceManager.GetString("AwaitingSupervisorCode", resourceCulture);
            }
        }
        
        internal static string AwaitingUserConfirmation {
            get {
                return ResourceManager.GetString("AwaitingUserConfirmation", resourceCulture);
            }
        }
        
        internal static string AwaitingWithdraw {
            get {
                return ResourceManager.GetString("AwaitingWithdraw", resourceCulture);
            }
        }
        
        internal static string BlockedByRepetition {
            get {
                return ResourceManager.GetString("BlockedByRepetition", resourceCulture);
            }
        }
        
        internal static string CallIssuingBank {
            get {
                return ResourceManager.GetString("CallIssuingBank", resourceCulture);
            }
        }
        
        internal static string CancellationApproved {
            get {
                return ResourceManager.GetString("CancellationApproved", resourceCulture);
            }
        }
        
        internal static string CardError {
            get {
                return ResourceManager.GetString("CardError", resourceCulture);
            }
        }
        
        internal static string CardErrorMalfunction {
            get {
                return ResourceManager.GetString("CardErrorMalfunction", resourceCulture);
            }
        }
        
        internal static string CardErrorSwipeCard {
            get {
                return ResourceManager.GetString("CardErrorSwipeCard", resourceCulture);
            }
        }
        
        internal static string CardExpirationDateError {
            get {
                return ResourceManager.GetString("CardExpirationDateError", resourceCulture);
            }
        }
        
        internal static string CardNotConfigured {
            get {
                return ResourceManager.GetString("CardNotConfigured", resourceCulture);
            }
        }
        
        internal static string CardRemoved {
            get {
                return ResourceManager.GetString("CardRemoved", resourceCulture);
            }
        }
        
        internal static string ChipCardInsertCard {
            get {
                return ResourceManager.GetString("ChipCardInsertCard", resourceCulture);
            }
        }
        
        internal static string Connecting {
            get {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }
        
        internal static string DifferentCardFromTransaction {
            get {
                return ResourceManager.GetString("DifferentCardFromTransaction", resourceCulture);
            }
        }
        
        internal static string DocUnavailable {
            get {
                return ResourceManager.GetString("DocUnavailable", resourceCulture);
            }
        }
        
        internal static string ExceedsFee {
            get {
                return ResourceManager.GetString("ExceedsFee", resourceCulture);
            }
        }
        
        internal static string InsertCard {
            get {
                return ResourceManager.GetString("InsertCard", resourceCulture);
            }
        }
        
        internal static string InvalidCardNumber {
            get {
                return ResourceManager.GetString("InvalidCardNumber", resourceCulture);
            }
        }
        
        internal static string InvalidLastFour {
            get {
                return ResourceManager.GetString("InvalidLastFour", resourceCulture);
            }
        }
        
        internal static string InvalidMinInstallmentValue {
            get {
                return ResourceManager.GetString("InvalidMinInstallmentValue", resourceCulture);
            }
        }
        
        internal static string InvalidSecurityCode {
            get {
                return ResourceManager.GetString("InvalidSecurityCode", resourceCulture);
            }
        }
        
        internal static string OperationSuccess {
            get {
                return ResourceManager.GetString("OperationSuccess", resourceCulture);
            }
        }
        
        internal static string PinpadError {
            get {
                return ResourceManager.GetString("PinpadError", resourceCulture);
            }
        }
        
        internal static string PRINT {
            get {
                return ResourceManager.GetString("PRINT", resourceCulture);
            }
        }
        
        internal static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        
        internal static string RemoveCard {
            get {
                return ResourceManager.GetString("RemoveCard", resourceCulture);
            }
        }
        
        internal static string ResultAbortedByApp {
            get {
                return ResourceManager.GetString("ResultAbortedByApp", resourceCulture);
            }
        }
        
        internal static string ResultAbortedByCustomer {
            get {
                return ResourceManager.GetString("ResultAbortedByCustomer", resourceCulture);
            }
        }
        
        internal static string ResultAbortedByOperator {
            get {
                return ResourceManager.GetString("ResultAbortedByOperator", resourceCulture);
            }
        }
        
        internal static string ResultBlockedByRepetition {
            get {
                return ResourceManager.GetString("ResultBlockedByRepetition", resourceCulture);
            }
        }
        
        internal static string ResultCardRemoved {
            get {
                return ResourceManager.GetString("ResultCardRemoved", resourceCulture);
            }
        }
        
        internal static string ResultChipCardInsertCard {
            get {
                return ResourceManager.GetString("ResultChipCardInsertCard", resourceCulture);
            }
        }
        
        internal static string ResultClientConfiguredWithoutPinPad {
            get {
                return ResourceManager.GetString("ResultClientConfiguredWithoutPinPad", resourceCulture);
            }
        }
        
        internal static string ResultClientError {
            get {
                return ResourceManager.GetString("ResultClientError", resourceCulture);
            }
        }
        
        internal static string ResultConnectionError {
            get {
                return ResourceManager.GetString("ResultConnectionError", resourceCulture);
            }
        }
        
        internal static string ResultDenied {
            get {
                return ResourceManager.GetString("ResultDenied", resourceCulture);
            }
        }
        
        internal static string ResultDeniedUseChip {
            get {
                return ResourceManager.GetString("ResultDeniedUseChip", resourceCulture);
            }
        }
        
        internal static string ResultFileAccessError {
            get {
                return ResourceManager.GetString("ResultFileAccessError", resourceCulture);
            }
        }
        
        internal static string ResultGatewayConnectionError {
            get {
                return ResourceManager.GetString("ResultGatewayConnectionError", resourceCulture);
            }
        }
        
        internal static string ResultIntegratorServerConfigError {
            get {
                return ResourceManager.GetString("ResultIntegratorServerConfigError", resourceCulture);
            }
        }
        
        internal static string ResultInternalError {
            get {
                return ResourceManager.GetString("ResultInternalError", resourceCulture);
            }
        }
        
        internal static string ResultInvalidCardNetwork {
            get {
                return ResourceManager.GetString("ResultInvalidCardNetwork", resourceCulture);
            }
        }
        
        internal static string ResultInvalidData {
            get {
                return ResourceManager.GetString("ResultInvalidData", resourceCulture);
            }
        }
        
        internal static string ResultInvalidDllPath {
            get {
                return ResourceManager.GetString("ResultInvalidDllPath", resourceCulture);
            }
        }
        
        internal static string ResultInvalidFormat {
            get {
                return ResourceManager.GetString("ResultInvalidFormat", resourceCulture);
            }
        }
        
        internal static string ResultInvalidInstallmentsNumber {
            get {
                return ResourceManager.GetString("ResultInvalidInstallmentsNumber", resourceCulture);
            }
        }
        
        internal static string ResultInvalidIp {
            get {
                return ResourceManager.GetString("ResultInvalidIp", resourceCulture);
            }
        }
        
        internal static string ResultInvalidParams {
            get {
                return ResourceManager.GetString("ResultInvalidParams", resourceCulture);
            }
        }
        
        internal static string ResultInvalidPassword {
            get {
                return ResourceManager.GetString("ResultInvalidPassword", resourceCulture);
            }
        }
        
        internal static string ResultInvalidPaymentMean {
            get {
                return ResourceManager.GetString("ResultInvalidPaymentMean", resourceCulture);
            }
        }
        
        internal static string ResultInvalidSecurityCode {
            get {
                return ResourceManager.GetString("ResultInvalidSecurityCode", resourceCulture);
            }
        }
        
        internal static string ResultInvalidStoreCode {
            get {
                return ResourceManager.GetString("ResultInvalidStoreCode", resourceCulture);
            }
        }
        
        internal static string ResultInvalidTerminalCode {
            get {
                return ResourceManager.GetString("ResultInvalidTerminalCode", resourceCulture);
            }
        }
        
        internal static string ResultInvalidValue {
            get {
                return ResourceManager.GetString("ResultInvalidValue", resourceCulture);
            }
        }
        
        internal static string ResultMemoryError {
            get {
                return ResourceManager.GetString("ResultMemoryError", resourceCulture);
            }
        }
        
        internal static string ResultMinInstallmentValueInvalid {
            get {
                return ResourceManager.GetString("ResultMinInstallmentValueInvalid", resourceCulture);
            }
        }
        
        internal static string ResultNetworkError {
            get {
                return ResourceManager.GetString("ResultNetworkError", resourceCulture);
            }
        }
        
        internal static string ResultNone {
            get {
                return ResourceManager.GetString("ResultNone", resourceCulture);
            }
        }
        
        internal static string ResultNotAllowed {
            get {
                return ResourceManager.GetString("ResultNotAllowed", resourceCulture);
            }
        }
        
        internal static string ResultNotAuthorized {
            get {
                return ResourceManager.GetString("ResultNotAuthorized", resourceCulture);
            }
        }
        
        internal static string ResultNotConnected {
            get {
                return ResourceManager.GetString("ResultNotConnected", resourceCulture);
            }
        }
        
        internal static string ResultOperationSuccessful {
            get {
                return ResourceManager.GetString("ResultOperationSuccessful", resourceCulture);
            }
        }
        
        internal static string ResultPinPadBadlyConnected {
            get {
                return ResourceManager.GetString("ResultPinPadBadlyConnected", resourceCulture);
            }
        }
        
        internal static string ResultPinPadConnectionSuccess {
            get {
                return ResourceManager.GetString("ResultPinPadConnectionSuccess", resourceCulture);
            }
        }
        
        internal static string ResultPinPadError {
            get {
                return ResourceManager.GetString("ResultPinPadError", resourceCulture);
            }
        }
        
        internal static string ResultPinPadNotDetected {
            get {
                return ResourceManager.GetString("ResultPinPadNotDetected", resourceCulture);
            }
        }
        
        internal static string ResultSafeModeError {
            get {
                return ResourceManager.GetString("ResultSafeModeError", resourceCulture);
            }
        }
        
        internal static string ResultTcpiperror {
            get {
                return ResourceManager.GetString("ResultTcpiperror", resourceCulture);
            }
        }
        
        internal static string ResultTimeout {
            get {
                return ResourceManager.GetString("ResultTimeout", resourceCulture);
            }
        }
        
        internal static string ResultTransactionCanceled {
            get {
                return ResourceManager.GetString("ResultTransactionCanceled", resourceCulture);
            }
        }
        
        internal static string ResultTransactionNotFound {
            get {
                return ResourceManager.GetString("ResultTransactionNotFound", resourceCulture);
            }
        }
        
        internal static string ResultTryAgain {
            get {
                return ResourceManager.GetString("ResultTryAgain", resourceCulture);
            }
        }
        
        internal static string ResultTypedOperationNotAllowed {
            get {
                return ResourceManager.GetString("ResultTypedOperationNotAllowed", resourceCulture);
            }
        }
        
        internal static string ResultUnableToInitializeSitefFunction {
            get {
                return ResourceManager.GetString("ResultUnableToInitializeSitefFunction", resourceCulture);
            }
        }
        
        internal static string ResultUnexpectedError {
            get {
                return ResourceManager.GetString("ResultUnexpectedError", resourceCulture);
            }
        }
        
        internal static string ResultUnsafeTransaction {
            get {
                return ResourceManager.GetString("ResultUnsafeTransaction", resourceCulture);
            }
        }
        
        internal static string ResultVoucherPrintError {
            get {
                return ResourceManager.GetString("ResultVoucherPrintError", resourceCulture);
            }
        }
        
        internal static string ResultVoucherReprintError {
            get {
                return ResourceManager.GetString("ResultVoucherReprintError", resourceCulture);
            }
        }
        
        internal static string SiTefConnectionProblem {
            get {
                return ResourceManager.GetString("SiTefConnectionProblem", resourceCulture);
            }
        }
        
        internal static string SitefInvalidStore {
            get {
                return ResourceManager.GetString("SitefInvalidStore", resourceCulture);
            }
        }
        
        internal static string TimeOutTryAgain {
            get {
                return ResourceManager.GetString("TimeOutTryAgain", resourceCulture);
            }
        }
        
        internal static string TransactionApproved {
            get {
                return ResourceManager.GetString("TransactionApproved", resourceCulture);
            }
        }
        
        internal static string TransactionCancelConfirmation {
            get {
                return ResourceManager.GetString("TransactionCancelConfirmation", resourceCulture);
            }
        }
        
        internal static string TransactionCancelledConfirmation {
            get {
                return ResourceManager.GetString("TransactionCancelledConfirmation", resourceCulture);
            }
        }
        
        internal static string TransactionCompleted {
            get {
                return ResourceManager.GetString("TransactionCompleted", resourceCulture);
            }
        }
        
        internal static string TransactionDenied {
            get {
                return ResourceManager.GetString("TransactionDenied", resourceCulture);
            }
        }
        
        internal static string TransactionFailed {
            get {
                return ResourceManager.GetString("TransactionFailed", resourceCulture);
            }
        }
        
        internal static string TransactionNotAllowed {
            get {
                return ResourceManager.GetString("TransactionNotAllowed", resourceCulture);
            }
        }
        
        internal static string TransactionNotAuthorized {
            get {
                return ResourceManager.GetString("TransactionNotAuthorized", resourceCulture);
            }
        }
        
        internal static string TypingNotAllowed {
            get {
                return ResourceManager.GetString("TypingNotAllowed", resourceCulture);
            }
        }
        
        internal static string ValueOutOfBounds {
            get {
                return ResourceManager.GetString("ValueOutOfBounds", resourceCulture);
            }
        }
    }
}
