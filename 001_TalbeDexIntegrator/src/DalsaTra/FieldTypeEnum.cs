/*
 * Numbers the field types and tags some of them. Save names the TransactionOutDTO property that
 * receives the field's value, and every such name matches a property there. Convert names a
 * converter applied on the way, and Format names a formatting routine.
 */
namespace TalbeDex.Integrator.DalsaTra
{
    public enum FieldTypeEnum
    { 
        GenericResponse = -1,
        TransactionData = 1,
        [Save("CardType"), ConvertAttribute("CardTypeConverter")]
        TransactionCardType = 100,
        [Save("Acquirer"), ConvertAttribute("AcquirerConverter")]
        TransactionAcquirer = 131, // Acquirer network identifier
        [Save("CardNetwork"), ConvertAttribute("CardNetworkConverter")]
        TransactionCardNetwork = 132, // Card brand identifier
        /// <summary>
        /// The first copy becomes ReceiptCustomer and the second ReceiptMerchant.
        /// </summary>
        [Save("ReceiptCustomer")]
        TransationVoucherFirstCopy = 121,
        [Save("ReceiptMerchant")]
        TransationVoucherSecondCopy = 122,
        ChangeValue = 130,
        /// <summary>
        /// 133 fills NsuSitef while 134 fills DocNumber; TransactionResult chooses between the two
        /// by acquirer.
        /// </summary>
        [Save("NsuSitef")]
        NsuSitef =133,
        [Save("DocNumber")]
        TransationNSU = 134,
        [Save("AuthorizationNumber")]
        TransationAuthorization = 135,
        [Save("CardBIN")]
        TransationCardBIN = 136,  
        [Save("InstitutionName")]
        InstitutionName=156,
        [Save("MerchantCode")]
        TransactionMerchantCode = 157,
        serviceTax = 504,
        TransactionInstallmentsNumber = 505,
        CDCTransactionInstallmentsNumber = 511,
        [Format("FormatDateTimeToMMYY")]
        CardExpirationDate = 513,
        CancelConfirmation = 5013
    }
}
