namespace TalbeDex.UI.Windows.Properties {
    /// <summary>
    ///   Uma classe de recurso fortemente tipada, para pesquisar cadeias de caractere localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LocalizedServerResources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizedServerResources() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por esta classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TalbeDex.UI.Windows.Properties.LocalizedServerResources", typeof(LocalizedServerResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos usando esta classe de recurso fortemente tipada.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ABORT_TRANSACTION_DENIED {
            get {
                return ResourceManager.GetString("ABORT_TRANSACTION_DENIED", resourceCulture);
            }
        }

        public static string ACCOUNT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("ACCOUNT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string ACCOUNT_NAME_INVALID {
            get {
                return ResourceManager.GetString("ACCOUNT_NAME_INVALID", resourceCulture);
            }
        }
        
        public static string ACCOUNT_NUMBER_INVALID {
            get {
                return ResourceManager.GetString("ACCOUNT_NUMBER_INVALID", resourceCulture);
            }
        }
        
        public static string ACCOUNT_TYPE_INVALID {
            get {
                return ResourceManager.GetString("ACCOUNT_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string ACCREDITATION_DATE_INVALID {
            get {
                return ResourceManager.GetString("ACCREDITATION_DATE_INVALID", resourceCulture);
            }
        }
        
        public static string ACQUIRER_FIELD_INVALID {
            get {
                return ResourceManager.GetString("ACQUIRER_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string ACQUIRER_INVALID {
            get {
                return ResourceManager.GetString("ACQUIRER_INVALID", resourceCulture);
            }
        }
        
        public static string ACQUIRER_TECHNOLOGY_ID_INVALID {
            get {
                return ResourceManager.GetString("ACQUIRER_TECHNOLOGY_ID_INVALID", resourceCulture);
            }
        }
        
        public static string ACQUIRER_TECHNOLOGY_PAYMENT_BRAND_LIST_EMPTY_OR_VOID {
            get {
                return ResourceManager.GetString("ACQUIRER_TECHNOLOGY_PAYMENT_BRAND_LIST_EMPTY_OR_VOID", resourceCulture);
            }
        }
        
        public static string ACQUIRER_TECHNOLOGY_TYPE_INVALID {
            get {
                return ResourceManager.GetString("ACQUIRER_TECHNOLOGY_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string ACQUIRER_TYPE_INVALID {
            get {
                return ResourceManager.GetString("ACQUIRER_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string ACQUIRERS_INVALID {
            get {
                return ResourceManager.GetString("ACQUIRERS_INVALID", resourceCulture);
            }
        }
        
        public static string ACTIVE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("ACTIVE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string ACTIVE_INVALID {
            get {
                return ResourceManager.GetString("ACTIVE_INVALID", resourceCulture);
            }
        }
        
        public static string ADDRESS_FIELD_INVALID {
            get {
                return ResourceManager.GetString("ADDRESS_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string ADDRESS_NUMBER_FIELD_INVALID {
            get {
                return ResourceManager.GetString("ADDRESS_NUMBER_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string ADHERENCE_INVALID {
            get {
                return ResourceManager.GetString("ADHERENCE_INVALID", resourceCulture);
            }
        }
        
        public static string AGENCY_INVALID {
            get {
                return ResourceManager.GetString("AGENCY_INVALID", resourceCulture);
            }
        }
        
        public static string ANTICIPATION_FEE_INVALID {
            get {
                return ResourceManager.GetString("ANTICIPATION_FEE_INVALID", resourceCulture);
            }
        }
        
        public static string ANTICIPATION_MIN_DATE_CHARGED_INVALID {
            get {
                return ResourceManager.GetString("ANTICIPATION_MIN_DATE_CHARGED_INVALID", resourceCulture);
            }
        }
        
        public static string ANTICIPATION_MIN_DATE_INVALID {
            get {
                return ResourceManager.GetString("ANTICIPATION_MIN_DATE_INVALID", resourceCulture);
            }
        }
        
        public static string ANTICIPATION_PROFILE_INVALID {
            get {
                return ResourceManager.GetString("ANTICIPATION_PROFILE_INVALID", resourceCulture);
            }
        }
        
        public static string APPROVED_DATE_INVALID {
            get {
                return ResourceManager.GetString("APPROVED_DATE_INVALID", resourceCulture);
            }
        }
        
        public static string ATTACHMENT_INVALID {
            get {
                return ResourceManager.GetString("ATTACHMENT_INVALID", resourceCulture);
            }
        }
        
        public static string ATTACHMENT_RETURN_JSON {
            get {
                return ResourceManager.GetString("ATTACHMENT_RETURN_JSON", resourceCulture);
            }
        }
        
        public static string AUTHORIZATION_NUMBER_FIELD_INVALID {
            get {
                return ResourceManager.GetString("AUTHORIZATION_NUMBER_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string AUTHORIZATION_NUMBER_INVALID {
            get {
                return ResourceManager.GetString("AUTHORIZATION_NUMBER_INVALID", resourceCulture);
            }
        }
        
        public static string BANK_INVALID {
            get {
                return ResourceManager.GetString("BANK_INVALID", resourceCulture);
            }
        }
        
        public static string BILL_DESCRIPTION_INVALID {
            get {
                return ResourceManager.GetString("BILL_DESCRIPTION_INVALID", resourceCulture);
            }
        }
        
        public static string BIRTHDATE_NOT_MATCH {
            get {
                return ResourceManager.GetString("BIRTHDATE_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string BLACK_LIST_INVALID {
            get {
                return ResourceManager.GetString("BLACK_LIST_INVALID", resourceCulture);
            }
        }
        
        public static string BRAZIL_PAY {
            get {
                return ResourceManager.GetString("BRAZIL_PAY", resourceCulture);
            }
        }
        
        public static string CANNOT_ALTER_CANCEL_REQUESTED_PAYMENTS {
            get {
                return ResourceManager.GetString("CANNOT_ALTER_CANCEL_REQUESTED_PAYMENTS", resourceCulture);
            }
        }
        
        public static string CANNOT_ALTER_PAYMENT_MERCHANT_IS_BLOCKED {
            get {
                return ResourceManager.GetString("CANNOT_ALTER_PAYMENT_MERCHANT_IS_BLOCKED", resourceCulture);
            }
        }
        
        public static string CANNOT_ANTICIPATE_DUE_TO_SEPARATED_PAYMENT {
            get {
                return ResourceManager.GetString("CANNOT_ANTICIPATE_DUE_TO_SEPARATED_PAYMENT", resourceCulture);
            }
        }
        
        public static string CANNOT_ANTICIPATE_PROFILE_REASON {
            get {
                return ResourceManager.GetString("CANNOT_ANTICIPATE_PROFILE_REASON", resourceCulture);
            }
        }
        
        public static string CANNOT_CANCEL_DATE_REASON {
            get {
                return ResourceManager.GetString("CANNOT_CANCEL_DATE_REASON", resourceCulture);
            }
        }
        
        public static string CANNOT_CONVERT_ID_FROM_DB {
            get {
                return ResourceManager.GetString("CANNOT_CONVERT_ID_FROM_DB", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_FIELD_RESPONSIBLE_FIELD_IN_USE {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_FIELD_RESPONSIBLE_FIELD_IN_USE", resourceCulture);
            }
        }
        
        public static string CANNOT_PAY_PAYMENT_NOTSCHEDULED {
            get {
                return ResourceManager.GetString("CANNOT_PAY_PAYMENT_NOTSCHEDULED", resourceCulture);
            }
        }
        
        public static string CANNOT_PAY_RECEIPT_NOTRECEIVED {
            get {
                return ResourceManager.GetString("CANNOT_PAY_RECEIPT_NOTRECEIVED", resourceCulture);
            }
        }
        
        public static string CANNOT_REMOVE_FIELD_IN_USE {
            get {
                return ResourceManager.GetString("CANNOT_REMOVE_FIELD_IN_USE", resourceCulture);
            }
        }
        
        public static string CAPTURE_OPTION_INVALID {
            get {
                return ResourceManager.GetString("CAPTURE_OPTION_INVALID", resourceCulture);
            }
        }
        
        public static string CARD_EXPIRATION_INVALID {
            get {
                return ResourceManager.GetString("CARD_EXPIRATION_INVALID", resourceCulture);
            }
        }
        
        public static string CARD_SECURITY_CODE_INVALID {
            get {
                return ResourceManager.GetString("CARD_SECURITY_CODE_INVALID", resourceCulture);
            }
        }
        
        public static string CARD_SECURITY_CODE_STATUS {
            get {
                return ResourceManager.GetString("CARD_SECURITY_CODE_STATUS", resourceCulture);
            }
        }
        
        public static string CATEGORY_FIELD_INVALID {
            get {
                return ResourceManager.GetString("CATEGORY_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string CATEGORY_NAME_INVALID {
            get {
                return ResourceManager.GetString("CATEGORY_NAME_INVALID", resourceCulture);
            }
        }
        
        public static string CEL_NUMBER_INVALID {
            get {
                return ResourceManager.GetString("CEL_NUMBER_INVALID", resourceCulture);
            }
        }
        
        public static string CEP_NOT_FOUND {
            get {
                return ResourceManager.GetString("CEP_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string CHANGES_SUCESS {
            get {
                return ResourceManager.GetString("CHANGES_SUCESS", resourceCulture);
            }
        }
        
        public static string CHARGEBACK_DEBT_DATE_INVALID {
            get {
                return ResourceManager.GetString("CHARGEBACK_DEBT_DATE_INVALID", resourceCulture);
            }
        }
        
        public static string CHARGEBACK_STATUS_INVALID {
            get {
                return ResourceManager.GetString("CHARGEBACK_STATUS_INVALID", resourceCulture);
            }
        }
        
        public static string CHARGEBACK_TRANSACTION_NUMBER_EMPTY_OR_INVALID {
            get {
                return ResourceManager.GetString("CHARGEBACK_TRANSACTION_NUMBER_EMPTY_OR_INVALID", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_0 {
            get {
                return ResourceManager.GetString("CIELO_CODE_0", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_01 {
            get {
                return ResourceManager.GetString("CIELO_CODE_01", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_04 {
            get {
                return ResourceManager.GetString("CIELO_CODE_04", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_05 {
            get {
                return ResourceManager.GetString("CIELO_CODE_05", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_06 {
            get {
                return ResourceManager.GetString("CIELO_CODE_06", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_07 {
            get {
                return ResourceManager.GetString("CIELO_CODE_07", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_12 {
            get {
                return ResourceManager.GetString("CIELO_CODE_12", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_13 {
            get {
                return ResourceManager.GetString("CIELO_CODE_13", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_14 {
            get {
                return ResourceManager.GetString("CIELO_CODE_14", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_15 {
            get {
                return ResourceManager.GetString("CIELO_CODE_15", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_41 {
            get {
                return ResourceManager.GetString("CIELO_CODE_41", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_51 {
            get {
                return ResourceManager.GetString("CIELO_CODE_51", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_54 {
            get {
                return ResourceManager.GetString("CIELO_CODE_54", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_57 {
            get {
                return ResourceManager.GetString("CIELO_CODE_57", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_58 {
            get {
                return ResourceManager.GetString("CIELO_CODE_58", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_62 {
            get {
                return ResourceManager.GetString("CIELO_CODE_62", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_63 {
            get {
                return ResourceManager.GetString("CIELO_CODE_63", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_76 {
            get {
                return ResourceManager.GetString("CIELO_CODE_76", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_78 {
            get {
                return ResourceManager.GetString("CIELO_CODE_78", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_82 {
            get {
                return ResourceManager.GetString("CIELO_CODE_82", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_91 {
            get {
                return ResourceManager.GetString("CIELO_CODE_91", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_96 {
            get {
                return ResourceManager.GetString("CIELO_CODE_96", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_99 {
            get {
                return ResourceManager.GetString("CIELO_CODE_99", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_AA {
            get {
                return ResourceManager.GetString("CIELO_CODE_AA", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_AC {
            get {
                return ResourceManager.GetString("CIELO_CODE_AC", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_GA {
            get {
                return ResourceManager.GetString("CIELO_CODE_GA", resourceCulture);
            }
        }
        
        public static string CIELO_CODE_N7 {
            get {
                return ResourceManager.GetString("CIELO_CODE_N7", resourceCulture);
            }
        }
        
        public static string CITY_FIELD_INVALID {
            get {
                return ResourceManager.GetString("CITY_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string CITY_FROM_ZIPCODE_NOT_FOUND {
            get {
                return ResourceManager.GetString("CITY_FROM_ZIPCODE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string CLIENT_NOT_INFORMED {
            get {
                return ResourceManager.GetString("CLIENT_NOT_INFORMED", resourceCulture);
            }
        }
        
        public static string CODE_INVALID {
            get {
                return ResourceManager.GetString("CODE_INVALID", resourceCulture);
            }
        }
        
        public static string CODIFICATION_CONVERSION_FAILED {
            get {
                return ResourceManager.GetString("CODIFICATION_CONVERSION_FAILED", resourceCulture);
            }
        }
        
        public static string COMMENT_ID_INVALID {
            get {
                return ResourceManager.GetString("COMMENT_ID_INVALID", resourceCulture);
            }
        }
        
        public static string COMMENT_INVALID {
            get {
                return ResourceManager.GetString("COMMENT_INVALID", resourceCulture);
            }
        }
        
        public static string COMPANY_DIRECAO_INVALID {
            get {
                return ResourceManager.GetString("COMPANY_DIRECAO_INVALID", resourceCulture);
            }
        }
        
        public static string COMPANY_FIELD_INVALID {
            get {
                return ResourceManager.GetString("COMPANY_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string COMPANY_INVALID {
            get {
                return ResourceManager.GetString("COMPANY_INVALID", resourceCulture);
            }
        }
        
        public static string COMPANY_NOT_FOUND {
            get {
                return ResourceManager.GetString("COMPANY_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string COMPARISON_IS_WRONG {
            get {
                return ResourceManager.GetString("COMPARISON_IS_WRONG", resourceCulture);
            }
        }
        
        public static string COMPLEMENT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("COMPLEMENT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string COMPUTER_NAME_INVALID {
            get {
                return ResourceManager.GetString("COMPUTER_NAME_INVALID", resourceCulture);
            }
        }
        
        public static string CONCILIATION_ALREADY_IN_PROGRESS {
            get {
                return ResourceManager.GetString("CONCILIATION_ALREADY_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string CONCILIATION_FINISHED {
            get {
                return ResourceManager.GetString("CONCILIATION_FINISHED", resourceCulture);
            }
        }
        
        public static string CONCILIATION_IN_PROGRESS {
            get {
                return ResourceManager.GetString("CONCILIATION_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string CONCILIATION_PROBLEM {
            get {
                return ResourceManager.GetString("CONCILIATION_PROBLEM", resourceCulture);
            }
        }
        
        public static string CONCILIATION_RESULT_NOT_FOUND {
            get {
                return ResourceManager.GetString("CONCILIATION_RESULT_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string CONCILIATION_STARTED {
            get {
                return ResourceManager.GetString("CONCILIATION_STARTED", resourceCulture);
            }
        }
        
        public static string CONCILIATION_WS_PROBLEM {
            get {
                return ResourceManager.GetString("CONCILIATION_WS_PROBLEM", resourceCulture);
            }
        }
        
        public static string CONNECTION_TYPE_INVALID {
            get {
                return ResourceManager.GetString("CONNECTION_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string CONSULTANT_COMISSION_INVALID {
            get {
                return ResourceManager.GetString("CONSULTANT_COMISSION_INVALID", resourceCulture);
            }
        }
        
        public static string CONSULTANT_INVALID {
            get {
                return ResourceManager.GetString("CONSULTANT_INVALID", resourceCulture);
            }
        }
        
        public static string CONTACT_EMAIL_INVALID {
            get {
                return ResourceManager.GetString("CONTACT_EMAIL_INVALID", resourceCulture);
            }
        }
        
        public static string CONTACT_NAME_INVALID {
            get {
                return ResourceManager.GetString("CONTACT_NAME_INVALID", resourceCulture);
            }
        }
        
        public static string CONTACT_PHONE_CODE_INVALID {
            get {
                return ResourceManager.GetString("CONTACT_PHONE_CODE_INVALID", resourceCulture);
            }
        }
        
        public static string CONTACT_PHONE_NUMBER_INVALID {
            get {
                return ResourceManager.GetString("CONTACT_PHONE_NUMBER_INVALID", resourceCulture);
            }
        }
        
        public static string COUNTRY_FIELD_INVALID {
            get {
                return ResourceManager.GetString("COUNTRY_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string CREDITCARD_LASTDIGITS_FIELD_INVALID {
            get {
                return ResourceManager.GetString("CREDITCARD_LASTDIGITS_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string CREDITCARD_NUMBER_INVALID {
            get {
                return ResourceManager.GetString("CREDITCARD_NUMBER_INVALID", resourceCulture);
            }
        }
        
        public static string CRM_FIELD_INVALID {
            get {
                return ResourceManager.GetString("CRM_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string CURRENCY_FIELD_INVALID {
            get {
                return ResourceManager.GetString("CURRENCY_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string CURRENCY_INVALID {
            get {
                return ResourceManager.GetString("CURRENCY_INVALID", resourceCulture);
            }
        }
        
        public static string DATE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("DATE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string DATE_INVALID {
            get {
                return ResourceManager.GetString("DATE_INVALID", resourceCulture);
            }
        }
        
        public static string DAYS_BETWEEN_RECURRENCES_INVALID {
            get {
                return ResourceManager.GetString("DAYS_BETWEEN_RECURRENCES_INVALID", resourceCulture);
            }
        }
        
        public static string DEFAULT_PLAN_PAGSERVICE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("DEFAULT_PLAN_PAGSERVICE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string DESCRIPTION_INVALID {
            get {
                return ResourceManager.GetString("DESCRIPTION_INVALID", resourceCulture);
            }
        }
        
        public static string DEVICE_BLOCKED {
            get {
                return ResourceManager.GetString("DEVICE_BLOCKED", resourceCulture);
            }
        }
        
        public static string DEVICE_NOT_FOUND {
            get {
                return ResourceManager.GetString("DEVICE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string DIFFERENT_TRANSACTIONS_VOUCHERS {
            get {
                return ResourceManager.GetString("DIFFERENT_TRANSACTIONS_VOUCHERS", resourceCulture);
            }
        }
        
        public static string DISTRICT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("DISTRICT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string DOC_PAYER_DEFINITION_INVALID {
            get {
                return ResourceManager.GetString("DOC_PAYER_DEFINITION_INVALID", resourceCulture);
            }
        }
        
        public static string DOCUMENT_CLIENT_INVALID {
            get {
                return ResourceManager.GetString("DOCUMENT_CLIENT_INVALID", resourceCulture);
            }
        }
        
        public static string DOCUMENT_DUPLICATED {
            get {
                return ResourceManager.GetString("DOCUMENT_DUPLICATED", resourceCulture);
            }
        }
        
        public static string DOCUMENT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("DOCUMENT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string DOCUMENT_INVALID {
            get {
                return ResourceManager.GetString("DOCUMENT_INVALID", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_FAILURE {
            get {
                return ResourceManager.GetString("DOWNLOAD_FAILURE", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_FINISHED {
            get {
                return ResourceManager.GetString("DOWNLOAD_FINISHED", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_IN_PROGRESS {
            get {
                return ResourceManager.GetString("DOWNLOAD_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string DUPLICATED_VOUCHER_FILE {
            get {
                return ResourceManager.GetString("DUPLICATED_VOUCHER_FILE", resourceCulture);
            }
        }
        
        public static string ECOMMERCE_AND_PINPAD_MOBILE_PLAN_NOT_FOUND {
            get {
                return ResourceManager.GetString("ECOMMERCE_AND_PINPAD_MOBILE_PLAN_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ECOMMERCE_MOBILE_PLAN_NOT_FOUND {
            get {
                return ResourceManager.GetString("ECOMMERCE_MOBILE_PLAN_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ECOMMERCE_TRANSACTION_VALUE_LIMIT_REACHED {
            get {
                return ResourceManager.GetString("ECOMMERCE_TRANSACTION_VALUE_LIMIT_REACHED", resourceCulture);
            }
        }
        
        public static string EDIT_USER_SUCCESS_WITH_MER_01 {
            get {
                return ResourceManager.GetString("EDIT_USER_SUCCESS_WITH_MER_01", resourceCulture);
            }
        }
        
        public static string EMAIL_INVALID {
            get {
                return ResourceManager.GetString("EMAIL_INVALID", resourceCulture);
            }
        }
        
        public static string EMPTY_ERRORLOG {
            get {
                return ResourceManager.GetString("EMPTY_ERRORLOG", resourceCulture);
            }
        }
        
        public static string EMPTY_PLAN_LIST {
            get {
                return ResourceManager.GetString("EMPTY_PLAN_LIST", resourceCulture);
            }
        }
        
        public static string EMPTY_REASON {
            get {
                return ResourceManager.GetString("EMPTY_REASON", resourceCulture);
            }
        }
        
        public static string EMPTY_RECEIPT {
            get {
                return ResourceManager.GetString("EMPTY_RECEIPT", resourceCulture);
            }
        }
        
        public static string EMPTY_RECEIPT_ID_LIST {
            get {
                return ResourceManager.GetString("EMPTY_RECEIPT_ID_LIST", resourceCulture);
            }
        }
        
        public static string EMPTY_RESULT {
            get {
                return ResourceManager.GetString("EMPTY_RESULT", resourceCulture);
            }
        }
        
        public static string EMPTY_RETENTION_REASON {
            get {
                return ResourceManager.GetString("EMPTY_RETENTION_REASON", resourceCulture);
            }
        }
        
        public static string EMPTY_RETENTION_VALUE {
            get {
                return ResourceManager.GetString("EMPTY_RETENTION_VALUE", resourceCulture);
            }
        }
        
        public static string EMPTY_SUPPLIER_ID_LIST {
            get {
                return ResourceManager.GetString("EMPTY_SUPPLIER_ID_LIST", resourceCulture);
            }
        }
        
        public static string EMPTY_SUPPLIER_LIST_TO_MERCHANT {
            get {
                return ResourceManager.GetString("EMPTY_SUPPLIER_LIST_TO_MERCHANT", resourceCulture);
            }
        }
        
        public static string ENUM_INVALID {
            get {
                return ResourceManager.GetString("ENUM_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_SEND_EMAIL {
            get {
                return ResourceManager.GetString("ERROR_SEND_EMAIL", resourceCulture);
            }
        }
        
        public static string EVVEVIO_CODE_INVALID {
            get {
                return ResourceManager.GetString("EVVEVIO_CODE_INVALID", resourceCulture);
            }
        }
        
        public static string EXPORT_PROBLEM {
            get {
                return ResourceManager.GetString("EXPORT_PROBLEM", resourceCulture);
            }
        }
        
        public static string EXPORT_PROBLEM_EMPTY {
            get {
                return ResourceManager.GetString("EXPORT_PROBLEM_EMPTY", resourceCulture);
            }
        }
        
        public static string FAIL_IN_COMMNUNICATION_BUILD {
            get {
                return ResourceManager.GetString("FAIL_IN_COMMNUNICATION_BUILD", resourceCulture);
            }
        }
        
        public static string FAILURE_JSON {
            get {
                return ResourceManager.GetString("FAILURE_JSON", resourceCulture);
            }
        }
        
        public static string FAX_NUMBER_INVALID {
            get {
                return ResourceManager.GetString("FAX_NUMBER_INVALID", resourceCulture);
            }
        }
        
        public static string FIELD_ID_INVALID {
            get {
                return ResourceManager.GetString("FIELD_ID_INVALID", resourceCulture);
            }
        }
        
        public static string FILE_FORMAT_INCORRECT {
            get {
                return ResourceManager.GetString("FILE_FORMAT_INCORRECT", resourceCulture);
            }
        }
        
        public static string FIXED_FEE_INVALID {
            get {
                return ResourceManager.GetString("FIXED_FEE_INVALID", resourceCulture);
            }
        }
        
        public static string FLEX_PLAN_DAYS_FIRST_RECEIPT_INVALID {
            get {
                return ResourceManager.GetString("FLEX_PLAN_DAYS_FIRST_RECEIPT_INVALID", resourceCulture);
            }
        }
        
        public static string FLEX_PLAN_DAYS_OTHER_RECEIPT_INVALID {
            get {
                return ResourceManager.GetString("FLEX_PLAN_DAYS_OTHER_RECEIPT_INVALID", resourceCulture);
            }
        }
        
        public static string FLEX_PLAN_FEE_INVALID {
            get {
                return ResourceManager.GetString("FLEX_PLAN_FEE_INVALID", resourceCulture);
            }
        }
        
        public static string FLEX_PLAN_INSTALLMENTS_INVALID {
            get {
                return ResourceManager.GetString("FLEX_PLAN_INSTALLMENTS_INVALID", resourceCulture);
            }
        }
        
        public static string FLEX_PLAN_INTEREST_INVALID {
            get {
                return ResourceManager.GetString("FLEX_PLAN_INTEREST_INVALID", resourceCulture);
            }
        }
        
        public static string FLEX_PLAN_IS_DEFAULT_INSTALLMENT_INVALID {
            get {
                return ResourceManager.GetString("FLEX_PLAN_IS_DEFAULT_INSTALLMENT_INVALID", resourceCulture);
            }
        }
        
        public static string FLEX_PLAN_NUMBER_OF_RECEIPTS_BIGGER_THAN_INSTALLMENT {
            get {
                return ResourceManager.GetString("FLEX_PLAN_NUMBER_OF_RECEIPTS_BIGGER_THAN_INSTALLMENT", resourceCulture);
            }
        }
        
        public static string FLEX_PLAN_NUMBER_OF_RECEIPTS_INVALID {
            get {
                return ResourceManager.GetString("FLEX_PLAN_NUMBER_OF_RECEIPTS_INVALID", resourceCulture);
            }
        }
        
        public static string FLEX_PLAN_SUBDIVISIONS_INVALID {
            get {
                return ResourceManager.GetString("FLEX_PLAN_SUBDIVISIONS_INVALID", resourceCulture);
            }
        }
        
        public static string FUNCTION_CHANGE_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("FUNCTION_CHANGE_NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string FUNCTION_INVALID {
            get {
                return ResourceManager.GetString("FUNCTION_INVALID", resourceCulture);
            }
        }
        
        public static string FUNCTION_SAVED_SUCCESS {
            get {
                return ResourceManager.GetString("FUNCTION_SAVED_SUCCESS", resourceCulture);
            }
        }
        
        public static string GENDER_FIELD_INVALID {
            get {
                return ResourceManager.GetString("GENDER_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string HAS_INVOICE_INVALID {
            get {
                return ResourceManager.GetString("HAS_INVOICE_INVALID", resourceCulture);
            }
        }
        
        public static string ID_INVALID {
            get {
                return ResourceManager.GetString("ID_INVALID", resourceCulture);
            }
        }
        
        public static string ID_VOUCHER_INVALID {
            get {
                return ResourceManager.GetString("ID_VOUCHER_INVALID", resourceCulture);
            }
        }
        
        public static string IMAGE_TYPE_INVALID {
            get {
                return ResourceManager.GetString("IMAGE_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string INCORRECTTRANSACTIONLOG {
            get {
                return ResourceManager.GetString("INCORRECTTRANSACTIONLOG", resourceCulture);
            }
        }
        
        public static string INPUT_EMPTY {
            get {
                return ResourceManager.GetString("INPUT_EMPTY", resourceCulture);
            }
        }
        
        public static string INSTALLMENT_ALREADY_ANTICIPATED {
            get {
                return ResourceManager.GetString("INSTALLMENT_ALREADY_ANTICIPATED", resourceCulture);
            }
        }
        
        public static string INSTALLMENT_NUMBER_FIELD_INVALID {
            get {
                return ResourceManager.GetString("INSTALLMENT_NUMBER_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string INSTALLMENT_NUMBER_INVALID {
            get {
                return ResourceManager.GetString("INSTALLMENT_NUMBER_INVALID", resourceCulture);
            }
        }
        
        public static string INSTALLMENT_STATUS_INVALID {
            get {
                return ResourceManager.GetString("INSTALLMENT_STATUS_INVALID", resourceCulture);
            }
        }
        
        public static string INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("INTERNAL_ERROR", resourceCulture);
            }
        }
        
        public static string INVALID_CHARACTER {
            get {
                return ResourceManager.GetString("INVALID_CHARACTER", resourceCulture);
            }
        }
        
        public static string INVALID_CODE {
            get {
                return ResourceManager.GetString("INVALID_CODE", resourceCulture);
            }
        }
        
        public static string INVALID_DEVICE_ID {
            get {
                return ResourceManager.GetString("INVALID_DEVICE_ID", resourceCulture);
            }
        }
        
        public static string INVALID_EXPORT_TYPE {
            get {
                return ResourceManager.GetString("INVALID_EXPORT_TYPE", resourceCulture);
            }
        }
        
        public static string INVALID_FILE_REQUISITION {
            get {
                return ResourceManager.GetString("INVALID_FILE_REQUISITION", resourceCulture);
            }
        }
        
        public static string INVALID_FILE_TYPE {
            get {
                return ResourceManager.GetString("INVALID_FILE_TYPE", resourceCulture);
            }
        }
        
        public static string INVALID_INSTALLMENT_STATUS_CHANGE {
            get {
                return ResourceManager.GetString("INVALID_INSTALLMENT_STATUS_CHANGE", resourceCulture);
            }
        }
        
        public static string INVALID_LAST_FOUR_DIGITS {
            get {
                return ResourceManager.GetString("INVALID_LAST_FOUR_DIGITS", resourceCulture);
            }
        }
        
        public static string INVALID_MERCHANT {
            get {
                return ResourceManager.GetString("INVALID_MERCHANT", resourceCulture);
            }
        }
        
        public static string INVALID_MESSAGE {
            get {
                return ResourceManager.GetString("INVALID_MESSAGE", resourceCulture);
            }
        }
        
        public static string INVALID_MESSAGE_TYPE {
            get {
                return ResourceManager.GetString("INVALID_MESSAGE_TYPE", resourceCulture);
            }
        }
        
        public static string INVALID_OBSERVATION {
            get {
                return ResourceManager.GetString("INVALID_OBSERVATION", resourceCulture);
            }
        }
        
        public static string INVALID_OR_EMPTY_DETAILS {
            get {
                return ResourceManager.GetString("INVALID_OR_EMPTY_DETAILS", resourceCulture);
            }
        }
        
        public static string INVALID_OR_EMPTY_SUBJECT {
            get {
                return ResourceManager.GetString("INVALID_OR_EMPTY_SUBJECT", resourceCulture);
            }
        }
        
        public static string INVALID_PAYMENT_BRAND {
            get {
                return ResourceManager.GetString("INVALID_PAYMENT_BRAND", resourceCulture);
            }
        }
        
        public static string INVALID_PAYMENT_CHANGE_PERIOD {
            get {
                return ResourceManager.GetString("INVALID_PAYMENT_CHANGE_PERIOD", resourceCulture);
            }
        }
        
        public static string INVALID_PAYMENT_STATUS_FOR_RETENTION {
            get {
                return ResourceManager.GetString("INVALID_PAYMENT_STATUS_FOR_RETENTION", resourceCulture);
            }
        }
        
        public static string INVALID_PAYMENT_TYPE {
            get {
                return ResourceManager.GetString("INVALID_PAYMENT_TYPE", resourceCulture);
            }
        }
        
        public static string INVALID_PBD_ACQ_TECHNOLOGY {
            get {
                return ResourceManager.GetString("INVALID_PBD_ACQ_TECHNOLOGY", resourceCulture);
            }
        }
        
        public static string INVALID_PORT {
            get {
                return ResourceManager.GetString("INVALID_PORT", resourceCulture);
            }
        }
        
        public static string INVALID_REASON {
            get {
                return ResourceManager.GetString("INVALID_REASON", resourceCulture);
            }
        }
        
        public static string INVALID_REASON_TYPE {
            get {
                return ResourceManager.GetString("INVALID_REASON_TYPE", resourceCulture);
            }
        }
        
        public static string INVALID_RECEIPT_CHANGE_FROM_CANCELLED {
            get {
                return ResourceManager.GetString("INVALID_RECEIPT_CHANGE_FROM_CANCELLED", resourceCulture);
            }
        }
        
        public static string INVALID_RECEIPT_FEE {
            get {
                return ResourceManager.GetString("INVALID_RECEIPT_FEE", resourceCulture);
            }
        }
        
        public static string INVALID_RETENTION_ON_SEPARATED_PAYMENT {
            get {
                return ResourceManager.GetString("INVALID_RETENTION_ON_SEPARATED_PAYMENT", resourceCulture);
            }
        }
        
        public static string INVALID_TICKET_RESPONSABLE {
            get {
                return ResourceManager.GetString("INVALID_TICKET_RESPONSABLE", resourceCulture);
            }
        }
        
        public static string INVALID_TICKET_SECTOR {
            get {
                return ResourceManager.GetString("INVALID_TICKET_SECTOR", resourceCulture);
            }
        }
        
        public static string INVALID_TICKET_STATUS {
            get {
                return ResourceManager.GetString("INVALID_TICKET_STATUS", resourceCulture);
            }
        }
        
        public static string INVALID_TRANSACTION_DATA {
            get {
                return ResourceManager.GetString("INVALID_TRANSACTION_DATA", resourceCulture);
            }
        }
        
        public static string INVALID_TRANSACTION_OR_PAYMENT {
            get {
                return ResourceManager.GetString("INVALID_TRANSACTION_OR_PAYMENT", resourceCulture);
            }
        }
        
        public static string INVALID_TRANSACTION_STATUS {
            get {
                return ResourceManager.GetString("INVALID_TRANSACTION_STATUS", resourceCulture);
            }
        }
        
        public static string INVALID_TRANSACTION_TYPE {
            get {
                return ResourceManager.GetString("INVALID_TRANSACTION_TYPE", resourceCulture);
            }
        }
        
        public static string INVALID_TRANSACTION_VALUE {
            get {
                return ResourceManager.GetString("INVALID_TRANSACTION_VALUE", resourceCulture);
            }
        }
        
        public static string INVALID_VOUCHER {
            get {
                return ResourceManager.GetString("INVALID_VOUCHER", resourceCulture);
            }
        }
        
        public static string INVOICE_UPLOAD_FOR_ECOMMERCE_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("INVOICE_UPLOAD_FOR_ECOMMERCE_NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string JOB_DESC_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("JOB_DESC_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string JOB_DESC_INVALID {
            get {
                return ResourceManager.GetString("JOB_DESC_INVALID", resourceCulture);
            }
        }
        
        public static string JOB_ID_INVALID {
            get {
                return ResourceManager.GetString("JOB_ID_INVALID", resourceCulture);
            }
        }
        
        public static string JOB_INVALID {
            get {
                return ResourceManager.GetString("JOB_INVALID", resourceCulture);
            }
        }
        
        public static string LISTENING_PORT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("LISTENING_PORT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string LOGGED_USER_NOT_FOUND {
            get {
                return ResourceManager.GetString("LOGGED_USER_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string LOGIN_HASH_INVALID {
            get {
                return ResourceManager.GetString("LOGIN_HASH_INVALID", resourceCulture);
            }
        }
        
        public static string LOGIN_OR_PASSWORD_INVALID {
            get {
                return ResourceManager.GetString("LOGIN_OR_PASSWORD_INVALID", resourceCulture);
            }
        }
        
        public static string LOV_COMBO_INVALID {
            get {
                return ResourceManager.GetString("LOV_COMBO_INVALID", resourceCulture);
            }
        }
        
        public static string MAC_ADDRESS_INVALID {
            get {
                return ResourceManager.GetString("MAC_ADDRESS_INVALID", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_FEE_INVALID {
            get {
                return ResourceManager.GetString("MAINTENANCE_FEE_INVALID", resourceCulture);
            }
        }
        
        public static string MASTER_USER_EDIT_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("MASTER_USER_EDIT_NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string MATERIAL_ALREADY_SENT {
            get {
                return ResourceManager.GetString("MATERIAL_ALREADY_SENT", resourceCulture);
            }
        }
        
        public static string MATERIAL_RECEIPT_DATE_INVALID {
            get {
                return ResourceManager.GetString("MATERIAL_RECEIPT_DATE_INVALID", resourceCulture);
            }
        }
        
        public static string MATRIX_BRANCH_FIELD_INVALID {
            get {
                return ResourceManager.GetString("MATRIX_BRANCH_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string MATRIX_INVALID {
            get {
                return ResourceManager.GetString("MATRIX_INVALID", resourceCulture);
            }
        }
        
        public static string MAX_INSTALLMENTS_FIELD_INVALID {
            get {
                return ResourceManager.GetString("MAX_INSTALLMENTS_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string MAX_TRANSACTIONS_LIMIT_REACHED {
            get {
                return ResourceManager.GetString("MAX_TRANSACTIONS_LIMIT_REACHED", resourceCulture);
            }
        }
        
        public static string MERCHANT_ACCOUNT_ID_INVALID {
            get {
                return ResourceManager.GetString("MERCHANT_ACCOUNT_ID_INVALID", resourceCulture);
            }
        }
        
        public static string MERCHANT_DOCUMENT_TYPE_INVALID {
            get {
                return ResourceManager.GetString("MERCHANT_DOCUMENT_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string MERCHANT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("MERCHANT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string MERCHANT_ID_INVALID {
            get {
                return ResourceManager.GetString("MERCHANT_ID_INVALID", resourceCulture);
            }
        }
        
        public static string MERCHANT_INVALID {
            get {
                return ResourceManager.GetString("MERCHANT_INVALID", resourceCulture);
            }
        }
        
        public static string MERCHANT_MSG {
            get {
                return ResourceManager.GetString("MERCHANT_MSG", resourceCulture);
            }
        }
        
        public static string MERCHANT_NOT_FOUND {
            get {
                return ResourceManager.GetString("MERCHANT_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string MERCHANT_SCORE_BELOW_THRESHOLD {
            get {
                return ResourceManager.GetString("MERCHANT_SCORE_BELOW_THRESHOLD", resourceCulture);
            }
        }
        
        public static string MERCHANT_TEMPLATE_INVALID {
            get {
                return ResourceManager.GetString("MERCHANT_TEMPLATE_INVALID", resourceCulture);
            }
        }
        
        public static string MERCHANT_TERMINAL_NOT_FOUND {
            get {
                return ResourceManager.GetString("MERCHANT_TERMINAL_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string MERCHANT_TYPE_INVALID {
            get {
                return ResourceManager.GetString("MERCHANT_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string MERCHANT_USER_NOT_FOUND {
            get {
                return ResourceManager.GetString("MERCHANT_USER_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string MESSAGE_DATA_INVALID {
            get {
                return ResourceManager.GetString("MESSAGE_DATA_INVALID", resourceCulture);
            }
        }
        
        public static string MESSAGE_ID_INVALID {
            get {
                return ResourceManager.GetString("MESSAGE_ID_INVALID", resourceCulture);
            }
        }
        
        public static string MESSAGE_INVALID {
            get {
                return ResourceManager.GetString("MESSAGE_INVALID", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOT_FOUND {
            get {
                return ResourceManager.GetString("MESSAGE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string MESSAGE_STATUS_INVALID {
            get {
                return ResourceManager.GetString("MESSAGE_STATUS_INVALID", resourceCulture);
            }
        }
        
        public static string MESSAGE_TYPE_INVALID {
            get {
                return ResourceManager.GetString("MESSAGE_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string MIN_INSTALLMENT_VALUE_INVALID {
            get {
                return ResourceManager.GetString("MIN_INSTALLMENT_VALUE_INVALID", resourceCulture);
            }
        }
        
        public static string MISSING_VOUCHER {
            get {
                return ResourceManager.GetString("MISSING_VOUCHER", resourceCulture);
            }
        }
        
        public static string MOBILE_DEVICE_ID_INVALID {
            get {
                return ResourceManager.GetString("MOBILE_DEVICE_ID_INVALID", resourceCulture);
            }
        }
        
        public static string MOBILE_DEVICE_IS_BLOCKED {
            get {
                return ResourceManager.GetString("MOBILE_DEVICE_IS_BLOCKED", resourceCulture);
            }
        }
        
        public static string MODEL_INVALID {
            get {
                return ResourceManager.GetString("MODEL_INVALID", resourceCulture);
            }
        }
        
        public static string MONTHLY_PAYMENT_INVALID {
            get {
                return ResourceManager.GetString("MONTHLY_PAYMENT_INVALID", resourceCulture);
            }
        }
        
        public static string MONTLY_ANTECIPATION_LIMIT_INVALID {
            get {
                return ResourceManager.GetString("MONTLY_ANTECIPATION_LIMIT_INVALID", resourceCulture);
            }
        }
        
        public static string MONTLY_ANTICIPATION_LIMIT_REACHED {
            get {
                return ResourceManager.GetString("MONTLY_ANTICIPATION_LIMIT_REACHED", resourceCulture);
            }
        }
        
        public static string MONTLY_PAYMENT_TYPE_INVALID {
            get {
                return ResourceManager.GetString("MONTLY_PAYMENT_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string MUST_RESTART {
            get {
                return ResourceManager.GetString("MUST_RESTART", resourceCulture);
            }
        }
        
        public static string NAME_CLIENT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("NAME_CLIENT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string NAME_CLIENT_INVALID {
            get {
                return ResourceManager.GetString("NAME_CLIENT_INVALID", resourceCulture);
            }
        }
        
        public static string NAME_FIELD_INVALID {
            get {
                return ResourceManager.GetString("NAME_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string NAME_FROM_CARD_INVALID {
            get {
                return ResourceManager.GetString("NAME_FROM_CARD_INVALID", resourceCulture);
            }
        }
        
        public static string NAME_OR_COMPANY_NAME_INVALID {
            get {
                return ResourceManager.GetString("NAME_OR_COMPANY_NAME_INVALID", resourceCulture);
            }
        }
        
        public static string NEW_PASSWORD_CHAR_INVALID {
            get {
                return ResourceManager.GetString("NEW_PASSWORD_CHAR_INVALID", resourceCulture);
            }
        }
        
        public static string NEW_PASSWORD_GENERATED {
            get {
                return ResourceManager.GetString("NEW_PASSWORD_GENERATED", resourceCulture);
            }
        }
        
        public static string NEW_PASSWORD_REQUIREMENT {
            get {
                return ResourceManager.GetString("NEW_PASSWORD_REQUIREMENT", resourceCulture);
            }
        }
        
        public static string NEW_STATUS_INVALID {
            get {
                return ResourceManager.GetString("NEW_STATUS_INVALID", resourceCulture);
            }
        }
        
        public static string NO_CHANGES {
            get {
                return ResourceManager.GetString("NO_CHANGES", resourceCulture);
            }
        }
        
        public static string NO_MESSAGE {
            get {
                return ResourceManager.GetString("NO_MESSAGE", resourceCulture);
            }
        }
        
        public static string NO_PERMISSION_SELECTED {
            get {
                return ResourceManager.GetString("NO_PERMISSION_SELECTED", resourceCulture);
            }
        }
        
        public static string NO_USER {
            get {
                return ResourceManager.GetString("NO_USER", resourceCulture);
            }
        }
        
        public static string NOTHING_TO_ANTICIPATE {
            get {
                return ResourceManager.GetString("NOTHING_TO_ANTICIPATE", resourceCulture);
            }
        }
        
        public static string NSU_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("NSU_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string NSU_FIELD_INVALID {
            get {
                return ResourceManager.GetString("NSU_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string NUMBER_PLAN_INVALID {
            get {
                return ResourceManager.GetString("NUMBER_PLAN_INVALID", resourceCulture);
            }
        }
        
        public static string OK_MSG {
            get {
                return ResourceManager.GetString("OK_MSG", resourceCulture);
            }
        }
        
        public static string OPERATIONAL_SYSTEM_INVALID {
            get {
                return ResourceManager.GetString("OPERATIONAL_SYSTEM_INVALID", resourceCulture);
            }
        }
        
        public static string OPTION_INVALID {
            get {
                return ResourceManager.GetString("OPTION_INVALID", resourceCulture);
            }
        }
        
        public static string OWNERSHIP_INVALID {
            get {
                return ResourceManager.GetString("OWNERSHIP_INVALID", resourceCulture);
            }
        }
        
        public static string PAG_SERVICE {
            get {
                return ResourceManager.GetString("PAG_SERVICE", resourceCulture);
            }
        }
        
        public static string PAGSERVICE_DAYS_FOR_FIRST_RECEIPT_INVALID {
            get {
                return ResourceManager.GetString("PAGSERVICE_DAYS_FOR_FIRST_RECEIPT_INVALID", resourceCulture);
            }
        }
        
        public static string PAGSERVICE_DAYS_FOR_OTHERS_RECEIPTS_INVALID {
            get {
                return ResourceManager.GetString("PAGSERVICE_DAYS_FOR_OTHERS_RECEIPTS_INVALID", resourceCulture);
            }
        }
        
        public static string PAGSERVICE_FEE_INVALID {
            get {
                return ResourceManager.GetString("PAGSERVICE_FEE_INVALID", resourceCulture);
            }
        }
        
        public static string PAGSERVICE_FLEX_PLAN_DAYS_FIRST_INVALID {
            get {
                return ResourceManager.GetString("PAGSERVICE_FLEX_PLAN_DAYS_FIRST_INVALID", resourceCulture);
            }
        }
        
        public static string PAGSERVICE_FLEX_PLAN_DAYS_OTHERS_INVALID {
            get {
                return ResourceManager.GetString("PAGSERVICE_FLEX_PLAN_DAYS_OTHERS_INVALID", resourceCulture);
            }
        }
        
        public static string PAGSERVICE_FLEX_PLAN_FEE_INVALID {
            get {
                return ResourceManager.GetString("PAGSERVICE_FLEX_PLAN_FEE_INVALID", resourceCulture);
            }
        }
        
        public static string PAGSERVICE_FLEX_PLAN_INTEREST_INVALID {
            get {
                return ResourceManager.GetString("PAGSERVICE_FLEX_PLAN_INTEREST_INVALID", resourceCulture);
            }
        }
        
        public static string PAGSERVICE_FLEX_PLAN_MAX_INSTALLMENTS_INVALID {
            get {
                return ResourceManager.GetString("PAGSERVICE_FLEX_PLAN_MAX_INSTALLMENTS_INVALID", resourceCulture);
            }
        }
        
        public static string PAGSERVICE_FLEX_PLAN_SUBDIVISION_INVALID {
            get {
                return ResourceManager.GetString("PAGSERVICE_FLEX_PLAN_SUBDIVISION_INVALID", resourceCulture);
            }
        }
        
        public static string PAGSERVICE_INSTALLMENT_LIST_INVALID {
            get {
                return ResourceManager.GetString("PAGSERVICE_INSTALLMENT_LIST_INVALID", resourceCulture);
            }
        }
        
        public static string PAGSERVICE_INTERESTS_INVALID {
            get {
                return ResourceManager.GetString("PAGSERVICE_INTERESTS_INVALID", resourceCulture);
            }
        }
        
        public static string PAGSERVICE_IS_DEFAULT_INSTALLMENT_INVALID {
            get {
                return ResourceManager.GetString("PAGSERVICE_IS_DEFAULT_INSTALLMENT_INVALID", resourceCulture);
            }
        }
        
        public static string PAGSERVICE_NUMBER_OF_RECEIPTS_INVALID {
            get {
                return ResourceManager.GetString("PAGSERVICE_NUMBER_OF_RECEIPTS_INVALID", resourceCulture);
            }
        }
        
        public static string PARTNER_DOCUMENT_INVALID {
            get {
                return ResourceManager.GetString("PARTNER_DOCUMENT_INVALID", resourceCulture);
            }
        }
        
        public static string PARTNER_NAME_INVALID {
            get {
                return ResourceManager.GetString("PARTNER_NAME_INVALID", resourceCulture);
            }
        }
        
        public static string PARTNER_PARTICIPATION_INVALID {
            get {
                return ResourceManager.GetString("PARTNER_PARTICIPATION_INVALID", resourceCulture);
            }
        }
        
        public static string PARTNER_PARTICIPATION_NOT_COMPLETE {
            get {
                return ResourceManager.GetString("PARTNER_PARTICIPATION_NOT_COMPLETE", resourceCulture);
            }
        }
        
        public static string PARTNER_REQUIRED {
            get {
                return ResourceManager.GetString("PARTNER_REQUIRED", resourceCulture);
            }
        }
        
        public static string PASSWORD_FIELD_DIFFERS {
            get {
                return ResourceManager.GetString("PASSWORD_FIELD_DIFFERS", resourceCulture);
            }
        }
        
        public static string PASSWORD_INVALID {
            get {
                return ResourceManager.GetString("PASSWORD_INVALID", resourceCulture);
            }
        }
        
        public static string PASSWORD_MUST_DIFFER_LAST_THREE {
            get {
                return ResourceManager.GetString("PASSWORD_MUST_DIFFER_LAST_THREE", resourceCulture);
            }
        }
        
        public static string PASSWORD_SENT_TO_MESSAGE {
            get {
                return ResourceManager.GetString("PASSWORD_SENT_TO_MESSAGE", resourceCulture);
            }
        }
        
        public static string PAYABLE_INVALID {
            get {
                return ResourceManager.GetString("PAYABLE_INVALID", resourceCulture);
            }
        }
        
        public static string PAYMENT_BRAND_ACQUIRER_TECHNOLOGY_FIELD_INVALID {
            get {
                return ResourceManager.GetString("PAYMENT_BRAND_ACQUIRER_TECHNOLOGY_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string PAYMENT_MEAN_INVALID {
            get {
                return ResourceManager.GetString("PAYMENT_MEAN_INVALID", resourceCulture);
            }
        }
        
        public static string PAYMENT_STATUS_INVALID {
            get {
                return ResourceManager.GetString("PAYMENT_STATUS_INVALID", resourceCulture);
            }
        }
        
        public static string PAYMENTBRAND_ACTIVE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("PAYMENTBRAND_ACTIVE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string PAYMENTBRAND_FIELD_INVALID {
            get {
                return ResourceManager.GetString("PAYMENTBRAND_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string PENDENCY_ONLY_RESULT {
            get {
                return ResourceManager.GetString("PENDENCY_ONLY_RESULT", resourceCulture);
            }
        }
        
        public static string PERIOD_INVALID {
            get {
                return ResourceManager.GetString("PERIOD_INVALID", resourceCulture);
            }
        }
        
        public static string PHONE_CODE_INVALID {
            get {
                return ResourceManager.GetString("PHONE_CODE_INVALID", resourceCulture);
            }
        }
        
        public static string PHONE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("PHONE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string PHONE_NUMBER_INVALID {
            get {
                return ResourceManager.GetString("PHONE_NUMBER_INVALID", resourceCulture);
            }
        }
        
        public static string PINPAD_MOBILE_PLAN_NOT_FOUND {
            get {
                return ResourceManager.GetString("PINPAD_MOBILE_PLAN_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string PINPAD_PLAN_NOT_FOUND {
            get {
                return ResourceManager.GetString("PINPAD_PLAN_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string PINPAD_PRODUCT_NOT_ENABLED {
            get {
                return ResourceManager.GetString("PINPAD_PRODUCT_NOT_ENABLED", resourceCulture);
            }
        }
        
        public static string PINPAD_STORE_INVALID {
            get {
                return ResourceManager.GetString("PINPAD_STORE_INVALID", resourceCulture);
            }
        }
        
        public static string PLAN_ALREADY_SET {
            get {
                return ResourceManager.GetString("PLAN_ALREADY_SET", resourceCulture);
            }
        }
        
        public static string PLAN_INVALID {
            get {
                return ResourceManager.GetString("PLAN_INVALID", resourceCulture);
            }
        }
        
        public static string PLAN_NOT_FOUND {
            get {
                return ResourceManager.GetString("PLAN_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string PLAN_TYPE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("PLAN_TYPE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string PLAN_TYPE_INVALID {
            get {
                return ResourceManager.GetString("PLAN_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string PORT_INVALID {
            get {
                return ResourceManager.GetString("PORT_INVALID", resourceCulture);
            }
        }
        
        public static string POST_ADDRESS_FIELD_INVALID {
            get {
                return ResourceManager.GetString("POST_ADDRESS_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string POST_ADDRESS_NUMBER_FIELD_INVALID {
            get {
                return ResourceManager.GetString("POST_ADDRESS_NUMBER_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string POST_COMPLEMENT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("POST_COMPLEMENT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string POST_DISTRICT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("POST_DISTRICT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string POST_ZIPCODE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("POST_ZIPCODE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string PRINTER_FIELD_INVALID {
            get {
                return ResourceManager.GetString("PRINTER_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string PROCESSOR_FIELD_INVALID {
            get {
                return ResourceManager.GetString("PROCESSOR_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string PRODUCT_ECOMMERCE_AND_PINPAD_MOBILE_NOT_ENABLED {
            get {
                return ResourceManager.GetString("PRODUCT_ECOMMERCE_AND_PINPAD_MOBILE_NOT_ENABLED", resourceCulture);
            }
        }
        
        public static string PRODUCT_ECOMMERCE_MOBILE_NOT_ENABLED {
            get {
                return ResourceManager.GetString("PRODUCT_ECOMMERCE_MOBILE_NOT_ENABLED", resourceCulture);
            }
        }
        
        public static string PRODUCT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("PRODUCT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string PRODUCT_GROUP_FIELD_INVALID {
            get {
                return ResourceManager.GetString("PRODUCT_GROUP_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string PRODUCT_LIST_FIELD_INVALID {
            get {
                return ResourceManager.GetString("PRODUCT_LIST_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string QUESTION_ANSWER_INVALID {
            get {
                return ResourceManager.GetString("QUESTION_ANSWER_INVALID", resourceCulture);
            }
        }
        
        public static string QUESTION_ID_INVALID {
            get {
                return ResourceManager.GetString("QUESTION_ID_INVALID", resourceCulture);
            }
        }
        
        public static string QUESTION_LIST_INVALID {
            get {
                return ResourceManager.GetString("QUESTION_LIST_INVALID", resourceCulture);
            }
        }
        
        public static string RECEIPT_INVALID {
            get {
                return ResourceManager.GetString("RECEIPT_INVALID", resourceCulture);
            }
        }
        
        public static string RECEIPT_TAX_FIELD_INVALID {
            get {
                return ResourceManager.GetString("RECEIPT_TAX_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string RECURRENCE_EXPIRATION_DATE_INVALID {
            get {
                return ResourceManager.GetString("RECURRENCE_EXPIRATION_DATE_INVALID", resourceCulture);
            }
        }
        
        public static string RECURRENCE_EXPIRATION_DATE_LESS_THAN_TODAY {
            get {
                return ResourceManager.GetString("RECURRENCE_EXPIRATION_DATE_LESS_THAN_TODAY", resourceCulture);
            }
        }
        
        public static string RECURRENCE_TYPE_INVALID {
            get {
                return ResourceManager.GetString("RECURRENCE_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string RECURRENT_PAYMENT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("RECURRENT_PAYMENT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_20 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_20", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_21 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_21", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_22 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_22", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_23 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_23", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_24 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_24", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_25 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_25", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_26 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_26", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_27 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_27", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_28 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_28", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_29 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_29", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_30 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_30", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_31 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_31", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_32 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_32", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_33 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_33", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_34 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_34", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_35 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_35", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_36 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_36", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_37 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_37", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_38 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_38", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_39 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_39", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_40 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_40", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_41 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_41", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_42 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_42", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_43 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_43", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_44 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_44", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_45 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_45", resourceCulture);
            }
        }
        
        public static string REDECARD_CODE_56 {
            get {
                return ResourceManager.GetString("REDECARD_CODE_56", resourceCulture);
            }
        }
        
        public static string REGISTER_ORIGIN_INVALID {
            get {
                return ResourceManager.GetString("REGISTER_ORIGIN_INVALID", resourceCulture);
            }
        }
        
        public static string REQUEST_IN_PROGRESS {
            get {
                return ResourceManager.GetString("REQUEST_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string RESIDENTIAL_ADDRESS_FIELD_INVALID {
            get {
                return ResourceManager.GetString("RESIDENTIAL_ADDRESS_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string RESIDENTIAL_ADDRESS_NUMBER_FIELD_INVALID {
            get {
                return ResourceManager.GetString("RESIDENTIAL_ADDRESS_NUMBER_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string RESIDENTIAL_CITY_FIELD_INVALID {
            get {
                return ResourceManager.GetString("RESIDENTIAL_CITY_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string RESIDENTIAL_COMPLEMENT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("RESIDENTIAL_COMPLEMENT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string RESIDENTIAL_DISTRICT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("RESIDENTIAL_DISTRICT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string RESIDENTIAL_PHONE_CODE_INVALID {
            get {
                return ResourceManager.GetString("RESIDENTIAL_PHONE_CODE_INVALID", resourceCulture);
            }
        }
        
        public static string RESIDENTIAL_PHONE_NUMBER_INVALID {
            get {
                return ResourceManager.GetString("RESIDENTIAL_PHONE_NUMBER_INVALID", resourceCulture);
            }
        }
        
        public static string RESIDENTIAL_STATE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("RESIDENTIAL_STATE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string RESIDENTIAL_ZIPCODE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("RESIDENTIAL_ZIPCODE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string RESPONSIBLE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("RESPONSIBLE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string RESPONSIBLE_PERSON_INVALID {
            get {
                return ResourceManager.GetString("RESPONSIBLE_PERSON_INVALID", resourceCulture);
            }
        }
        
        public static string RISK_INVALID {
            get {
                return ResourceManager.GetString("RISK_INVALID", resourceCulture);
            }
        }
        
        public static string RISK_PROFILE_ABOVE_AVERAGE_INVALID {
            get {
                return ResourceManager.GetString("RISK_PROFILE_ABOVE_AVERAGE_INVALID", resourceCulture);
            }
        }
        
        public static string RISK_PROFILE_DESC_INVALID {
            get {
                return ResourceManager.GetString("RISK_PROFILE_DESC_INVALID", resourceCulture);
            }
        }
        
        public static string RISK_PROFILE_ID_INVALID {
            get {
                return ResourceManager.GetString("RISK_PROFILE_ID_INVALID", resourceCulture);
            }
        }
        
        public static string RISK_PROFILE_INVALID {
            get {
                return ResourceManager.GetString("RISK_PROFILE_INVALID", resourceCulture);
            }
        }
        
        public static string RISK_PROFILE_MAX_ADDED_VALUE_INVALID {
            get {
                return ResourceManager.GetString("RISK_PROFILE_MAX_ADDED_VALUE_INVALID", resourceCulture);
            }
        }
        
        public static string RISK_PROFILE_MAX_CASH_PAYMENT_INVALID {
            get {
                return ResourceManager.GetString("RISK_PROFILE_MAX_CASH_PAYMENT_INVALID", resourceCulture);
            }
        }
        
        public static string RISK_PROFILE_MAX_INSTALLMENT_PAYMENT_INVALID {
            get {
                return ResourceManager.GetString("RISK_PROFILE_MAX_INSTALLMENT_PAYMENT_INVALID", resourceCulture);
            }
        }
        
        public static string RISK_PROFILE_MAX_INSTALLMENT_VALUE_INVALID {
            get {
                return ResourceManager.GetString("RISK_PROFILE_MAX_INSTALLMENT_VALUE_INVALID", resourceCulture);
            }
        }
        
        public static string RISK_PROFILE_NAME_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("RISK_PROFILE_NAME_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string RISK_PROFILE_PERIODICITY_DAYS_INVALID {
            get {
                return ResourceManager.GetString("RISK_PROFILE_PERIODICITY_DAYS_INVALID", resourceCulture);
            }
        }
        
        public static string RISK_PROFILE_RECURRENCE_NUMBER_CARD_INVALID {
            get {
                return ResourceManager.GetString("RISK_PROFILE_RECURRENCE_NUMBER_CARD_INVALID", resourceCulture);
            }
        }
        
        public static string RISK_REASON_INVALID {
            get {
                return ResourceManager.GetString("RISK_REASON_INVALID", resourceCulture);
            }
        }
        
        public static string SAME_STATUS {
            get {
                return ResourceManager.GetString("SAME_STATUS", resourceCulture);
            }
        }
        
        public static string SAUDE_SERVICE {
            get {
                return ResourceManager.GetString("SAUDE_SERVICE", resourceCulture);
            }
        }
        
        public static string SEARCH_LIMIT_INVALID {
            get {
                return ResourceManager.GetString("SEARCH_LIMIT_INVALID", resourceCulture);
            }
        }
        
        public static string SEARCH_START_INVALID {
            get {
                return ResourceManager.GetString("SEARCH_START_INVALID", resourceCulture);
            }
        }
        
        public static string SELF_STATUS_CHANGE_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("SELF_STATUS_CHANGE_NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string SEPARATED_PAYMENT_PROFILE_INVALID {
            get {
                return ResourceManager.GetString("SEPARATED_PAYMENT_PROFILE_INVALID", resourceCulture);
            }
        }
        
        public static string SHOW_ANTICIPATION_INVALID {
            get {
                return ResourceManager.GetString("SHOW_ANTICIPATION_INVALID", resourceCulture);
            }
        }
        
        public static string SIGNER_INVALID {
            get {
                return ResourceManager.GetString("SIGNER_INVALID", resourceCulture);
            }
        }
        
        public static string STATE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("STATE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string STATE_ID_INVALID {
            get {
                return ResourceManager.GetString("STATE_ID_INVALID", resourceCulture);
            }
        }
        
        public static string STATE_REGISTRATION_EXEMPT_FIELD_INVALID {
            get {
                return ResourceManager.GetString("STATE_REGISTRATION_EXEMPT_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string STATE_REGISTRATION_NUMBER_FIELD_INVALID {
            get {
                return ResourceManager.GetString("STATE_REGISTRATION_NUMBER_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string STATUS_CANCEL_INVALID {
            get {
                return ResourceManager.GetString("STATUS_CANCEL_INVALID", resourceCulture);
            }
        }
        
        public static string STATUS_FIELD_INVALID {
            get {
                return ResourceManager.GetString("STATUS_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string STATUS_FORBIDDEN_FOR_NON_PAID_FIELD {
            get {
                return ResourceManager.GetString("STATUS_FORBIDDEN_FOR_NON_PAID_FIELD", resourceCulture);
            }
        }
        
        public static string STATUS_INVALID {
            get {
                return ResourceManager.GetString("STATUS_INVALID", resourceCulture);
            }
        }
        
        public static string STORE_INVALID {
            get {
                return ResourceManager.GetString("STORE_INVALID", resourceCulture);
            }
        }
        
        public static string STORE_KEY_FIELD_INVALID {
            get {
                return ResourceManager.GetString("STORE_KEY_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string STORE_NOT_FOUND {
            get {
                return ResourceManager.GetString("STORE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string STORE_NUMBER_FIELD_INVALID {
            get {
                return ResourceManager.GetString("STORE_NUMBER_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string SUB_COMPANY_FIELD_INVALID {
            get {
                return ResourceManager.GetString("SUB_COMPANY_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string SUBDIVISION_INVALID {
            get {
                return ResourceManager.GetString("SUBDIVISION_INVALID", resourceCulture);
            }
        }
        
        public static string SUBJECT_INVALID {
            get {
                return ResourceManager.GetString("SUBJECT_INVALID", resourceCulture);
            }
        }
        
        public static string SUCCESS {
            get {
                return ResourceManager.GetString("SUCCESS", resourceCulture);
            }
        }
        
        public static string SUCCESS_JSON {
            get {
                return ResourceManager.GetString("SUCCESS_JSON", resourceCulture);
            }
        }
        
        public static string SUCCESS_UPLOAD {
            get {
                return ResourceManager.GetString("SUCCESS_UPLOAD", resourceCulture);
            }
        }
        
        public static string SUPPLIER_ALREADY_WITH_CURRENT_STATUS {
            get {
                return ResourceManager.GetString("SUPPLIER_ALREADY_WITH_CURRENT_STATUS", resourceCulture);
            }
        }
        
        public static string SUPPLIER_HAS_PAYMENTS_TO_RECEVE {
            get {
                return ResourceManager.GetString("SUPPLIER_HAS_PAYMENTS_TO_RECEVE", resourceCulture);
            }
        }
        
        public static string SUPPLIER_ID_INVALID {
            get {
                return ResourceManager.GetString("SUPPLIER_ID_INVALID", resourceCulture);
            }
        }
        
        public static string SUPPLIER_INVALID {
            get {
                return ResourceManager.GetString("SUPPLIER_INVALID", resourceCulture);
            }
        }
        
        public static string SUPPLIER_PAYMENT_BIGGER_THAN_INSTALLMENT_PAYMENT {
            get {
                return ResourceManager.GetString("SUPPLIER_PAYMENT_BIGGER_THAN_INSTALLMENT_PAYMENT", resourceCulture);
            }
        }
        
        public static string SUPPLIER_TYPE_INVALID {
            get {
                return ResourceManager.GetString("SUPPLIER_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string SUPPORT_INVALID {
            get {
                return ResourceManager.GetString("SUPPORT_INVALID", resourceCulture);
            }
        }
        
        public static string TARGE_SUCCESS_INVALID {
            get {
                return ResourceManager.GetString("TARGE_SUCCESS_INVALID", resourceCulture);
            }
        }
        
        public static string TECHNICAL_SUPPORT_NOT_FOUND {
            get {
                return ResourceManager.GetString("TECHNICAL_SUPPORT_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string TECHNOLOGY_FIELD_INVALID {
            get {
                return ResourceManager.GetString("TECHNOLOGY_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string TECHNOLOGY_INVALID {
            get {
                return ResourceManager.GetString("TECHNOLOGY_INVALID", resourceCulture);
            }
        }
        
        public static string TECHNOLOGY_NOT_FOUND {
            get {
                return ResourceManager.GetString("TECHNOLOGY_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string TERMINAL_ID_INVALID {
            get {
                return ResourceManager.GetString("TERMINAL_ID_INVALID", resourceCulture);
            }
        }
        
        public static string TERMINAL_NOT_ACTIVE {
            get {
                return ResourceManager.GetString("TERMINAL_NOT_ACTIVE", resourceCulture);
            }
        }
        
        public static string TERMINAL_NOT_FOUND {
            get {
                return ResourceManager.GetString("TERMINAL_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string TERMINAL_VERSION_INVALID {
            get {
                return ResourceManager.GetString("TERMINAL_VERSION_INVALID", resourceCulture);
            }
        }
        
        public static string TERMINAL_WITHOUT_REMOTE_VERSION {
            get {
                return ResourceManager.GetString("TERMINAL_WITHOUT_REMOTE_VERSION", resourceCulture);
            }
        }
        
        public static string TICKET_ASSISTANCE_FORM_INVALID {
            get {
                return ResourceManager.GetString("TICKET_ASSISTANCE_FORM_INVALID", resourceCulture);
            }
        }
        
        public static string TICKET_WITH_SAME_SCHEDULE_HOUR_AND_DESCRIPTION_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("TICKET_WITH_SAME_SCHEDULE_HOUR_AND_DESCRIPTION_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string TOKEN_GENERATION_FAILED {
            get {
                return ResourceManager.GetString("TOKEN_GENERATION_FAILED", resourceCulture);
            }
        }
        
        public static string TOKEN_NEW_TRANSACTION_NOT_FOUND {
            get {
                return ResourceManager.GetString("TOKEN_NEW_TRANSACTION_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string TRANSACTION_CATEGORIES_INVALID {
            get {
                return ResourceManager.GetString("TRANSACTION_CATEGORIES_INVALID", resourceCulture);
            }
        }
        
        public static string TRANSACTION_CATEGORY_OPTION_NOT_FOUND {
            get {
                return ResourceManager.GetString("TRANSACTION_CATEGORY_OPTION_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string TRANSACTION_ID_INVALID {
            get {
                return ResourceManager.GetString("TRANSACTION_ID_INVALID", resourceCulture);
            }
        }
        
        public static string TRANSACTION_METHOD_INVALID {
            get {
                return ResourceManager.GetString("TRANSACTION_METHOD_INVALID", resourceCulture);
            }
        }
        
        public static string TRANSACTION_NOT_APPROVED {
            get {
                return ResourceManager.GetString("TRANSACTION_NOT_APPROVED", resourceCulture);
            }
        }
        
        public static string TRANSACTION_NOT_FOUND {
            get {
                return ResourceManager.GetString("TRANSACTION_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string TRANSACTION_NOT_FOUND_OR_OPERATION_INVALID {
            get {
                return ResourceManager.GetString("TRANSACTION_NOT_FOUND_OR_OPERATION_INVALID", resourceCulture);
            }
        }
        
        public static string TRANSACTION_NUMBER_INVALID {
            get {
                return ResourceManager.GetString("TRANSACTION_NUMBER_INVALID", resourceCulture);
            }
        }
        
        public static string TRANSACTION_PERMISSON_OR_NUMBER_INVALID {
            get {
                return ResourceManager.GetString("TRANSACTION_PERMISSON_OR_NUMBER_INVALID", resourceCulture);
            }
        }
        
        public static string TRANSACTION_SAME_STATUS {
            get {
                return ResourceManager.GetString("TRANSACTION_SAME_STATUS", resourceCulture);
            }
        }
        
        public static string TRANSACTION_STATUS_INVALID {
            get {
                return ResourceManager.GetString("TRANSACTION_STATUS_INVALID", resourceCulture);
            }
        }
        
        public static string TRANSACTION_VISIBILITY_INVALID {
            get {
                return ResourceManager.GetString("TRANSACTION_VISIBILITY_INVALID", resourceCulture);
            }
        }
        
        public static string TRANSACTION_VOUCHER_CLIENT {
            get {
                return ResourceManager.GetString("TRANSACTION_VOUCHER_CLIENT", resourceCulture);
            }
        }
        
        public static string TRANSACTION_WITHOUT_VOUCHER {
            get {
                return ResourceManager.GetString("TRANSACTION_WITHOUT_VOUCHER", resourceCulture);
            }
        }
        
        public static string UNAUTHORIZED {
            get {
                return ResourceManager.GetString("UNAUTHORIZED", resourceCulture);
            }
        }
        
        public static string UNEXPECTED_ERROR {
            get {
                return ResourceManager.GetString("UNEXPECTED_ERROR", resourceCulture);
            }
        }
        
        public static string UNKNOWN_BIN {
            get {
                return ResourceManager.GetString("UNKNOWN_BIN", resourceCulture);
            }
        }
        
        public static string UNKNOWN_CARD {
            get {
                return ResourceManager.GetString("UNKNOWN_CARD", resourceCulture);
            }
        }
        
        public static string UPLOAD_LIMIT_EXCEEDED {
            get {
                return ResourceManager.GetString("UPLOAD_LIMIT_EXCEEDED", resourceCulture);
            }
        }
        
        public static string USER_BIRTHDATE_INVALID {
            get {
                return ResourceManager.GetString("USER_BIRTHDATE_INVALID", resourceCulture);
            }
        }
        
        public static string USER_BLOCKED {
            get {
                return ResourceManager.GetString("USER_BLOCKED", resourceCulture);
            }
        }
        
        public static string USER_DOCUMENT_INVALID {
            get {
                return ResourceManager.GetString("USER_DOCUMENT_INVALID", resourceCulture);
            }
        }
        
        public static string USER_DOCUMENT_TYPE_INVALID {
            get {
                return ResourceManager.GetString("USER_DOCUMENT_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string USER_EDIT_SUCCESS {
            get {
                return ResourceManager.GetString("USER_EDIT_SUCCESS", resourceCulture);
            }
        }
        
        public static string USER_EDIT_SUCCESS_PASSWORD_RESET {
            get {
                return ResourceManager.GetString("USER_EDIT_SUCCESS_PASSWORD_RESET", resourceCulture);
            }
        }
        
        public static string USER_EMAIL_INVALID {
            get {
                return ResourceManager.GetString("USER_EMAIL_INVALID", resourceCulture);
            }
        }
        
        public static string USER_EXISTS_WITH_DOCUMENT {
            get {
                return ResourceManager.GetString("USER_EXISTS_WITH_DOCUMENT", resourceCulture);
            }
        }
        
        public static string USER_EXISTS_WITH_EMAIL {
            get {
                return ResourceManager.GetString("USER_EXISTS_WITH_EMAIL", resourceCulture);
            }
        }
        
        public static string USER_FUNCTION_INVALID {
            get {
                return ResourceManager.GetString("USER_FUNCTION_INVALID", resourceCulture);
            }
        }
        
        public static string USER_ID_INVALID {
            get {
                return ResourceManager.GetString("USER_ID_INVALID", resourceCulture);
            }
        }
        
        public static string USER_INVALID {
            get {
                return ResourceManager.GetString("USER_INVALID", resourceCulture);
            }
        }
        
        public static string USER_JOB_INVALID {
            get {
                return ResourceManager.GetString("USER_JOB_INVALID", resourceCulture);
            }
        }
        
        public static string USER_LANGUAGE_INVALID {
            get {
                return ResourceManager.GetString("USER_LANGUAGE_INVALID", resourceCulture);
            }
        }
        
        public static string USER_MUST_LOGIN {
            get {
                return ResourceManager.GetString("USER_MUST_LOGIN", resourceCulture);
            }
        }
        
        public static string USER_NAME_INVALID {
            get {
                return ResourceManager.GetString("USER_NAME_INVALID", resourceCulture);
            }
        }
        
        public static string USER_NOT_ENABLED {
            get {
                return ResourceManager.GetString("USER_NOT_ENABLED", resourceCulture);
            }
        }
        
        public static string USER_NOT_FOUND {
            get {
                return ResourceManager.GetString("USER_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string USER_PHONE_CODE_INVALID {
            get {
                return ResourceManager.GetString("USER_PHONE_CODE_INVALID", resourceCulture);
            }
        }
        
        public static string USER_PHONE_NUMBER_INVALID {
            get {
                return ResourceManager.GetString("USER_PHONE_NUMBER_INVALID", resourceCulture);
            }
        }
        
        public static string USER_SECTOR_INVALID {
            get {
                return ResourceManager.GetString("USER_SECTOR_INVALID", resourceCulture);
            }
        }
        
        public static string USER_SUCCESS_SAVED {
            get {
                return ResourceManager.GetString("USER_SUCCESS_SAVED", resourceCulture);
            }
        }
        
        public static string USER_TOKEN_NOT_FOUND {
            get {
                return ResourceManager.GetString("USER_TOKEN_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string USERNAME_INVALID {
            get {
                return ResourceManager.GetString("USERNAME_INVALID", resourceCulture);
            }
        }
        
        public static string USERTYPE_INVALID {
            get {
                return ResourceManager.GetString("USERTYPE_INVALID", resourceCulture);
            }
        }
        
        public static string VALUE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("VALUE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string VALUE_OF_SEPARATED_PAYMENT_INVALID {
            get {
                return ResourceManager.GetString("VALUE_OF_SEPARATED_PAYMENT_INVALID", resourceCulture);
            }
        }
        
        public static string VALUE_OPTION_INVALID {
            get {
                return ResourceManager.GetString("VALUE_OPTION_INVALID", resourceCulture);
            }
        }
        
        public static string VALUE_RETENTION_BIGGER_VALUE {
            get {
                return ResourceManager.GetString("VALUE_RETENTION_BIGGER_VALUE", resourceCulture);
            }
        }
        
        public static string VESPAG_STORE_ID_INVALID {
            get {
                return ResourceManager.GetString("VESPAG_STORE_ID_INVALID", resourceCulture);
            }
        }
        
        public static string VIP_MERCHANT_INVALID {
            get {
                return ResourceManager.GetString("VIP_MERCHANT_INVALID", resourceCulture);
            }
        }
        
        public static string VOUCHER_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("VOUCHER_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string VOUCHER_EMAIL_FILE {
            get {
                return ResourceManager.GetString("VOUCHER_EMAIL_FILE", resourceCulture);
            }
        }
        
        public static string VOUCHER_EMAIL_SUBJECT {
            get {
                return ResourceManager.GetString("VOUCHER_EMAIL_SUBJECT", resourceCulture);
            }
        }
        
        public static string VOUCHER_PDF_EMAIL_CONTENT {
            get {
                return ResourceManager.GetString("VOUCHER_PDF_EMAIL_CONTENT", resourceCulture);
            }
        }
        
        public static string VPN_USER_OUT_OF_DATE {
            get {
                return ResourceManager.GetString("VPN_USER_OUT_OF_DATE", resourceCulture);
            }
        }
        
        public static string WEBSITE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("WEBSITE_FIELD_INVALID", resourceCulture);
            }
        }
        
        public static string ZIPCODE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("ZIPCODE_FIELD_INVALID", resourceCulture);
            }
        }
    }
}
