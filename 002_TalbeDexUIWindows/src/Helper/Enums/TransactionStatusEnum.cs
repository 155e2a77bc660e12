/*
 * Detailed transaction statuses numbered 1 to 18, each mapped by TransactionMap to a coarser
 * TransactionStatusMerchantEnum value. Statuses that have a merchant namesake keep the same
 * number; the other eight collapse into COMPLETE, INCOMPLETE, INVITATION_SENT or BLOCKED.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum TransactionStatusEnum
    {
        [TransactionMap(TransactionStatusMerchantEnum.APPROVED)]
        APPROVED = 1,

        [TransactionMap(TransactionStatusMerchantEnum.COMPLETE)]
        COMPLETE = 2,

        [TransactionMap(TransactionStatusMerchantEnum.DISAPPROVED)]
        DISAPPROVED = 3,

        [TransactionMap(TransactionStatusMerchantEnum.INCOMPLETE)]
        INCOMPLETE = 4,

        [TransactionMap(TransactionStatusMerchantEnum.CANCELLED)]
        CANCELLED = 5,

        [TransactionMap(TransactionStatusMerchantEnum.CANCEL_REQUESTED)]
        CANCEL_REQUESTED = 6,

        /// <summary>
        /// A plain cast of 7 to TransactionStatusMerchantEnum gives an unnamed value, whereas the
        /// attribute gives COMPLETE.
        /// </summary>
        [TransactionMap(TransactionStatusMerchantEnum.COMPLETE)]
        TO_BE_RECEIVED = 7,

        /// <summary>
        /// ABORTED, PRE_APPROVED, AUTHORIZED, PENDING_APPROVAL and ABORTED_BY_MERCHANT all map to
        /// INCOMPLETE, so INCOMPLETE stands for 4, 8, 9, 10, 11 and 13.
        /// </summary>
        [TransactionMap(TransactionStatusMerchantEnum.INCOMPLETE)]
        ABORTED = 8,

        [TransactionMap(TransactionStatusMerchantEnum.INCOMPLETE)]
        PRE_APPROVED = 9,

        [TransactionMap(TransactionStatusMerchantEnum.INCOMPLETE)]
        AUTHORIZED = 10,

        [TransactionMap(TransactionStatusMerchantEnum.INCOMPLETE)]
        PENDING_APPROVAL = 11,

        [TransactionMap(TransactionStatusMerchantEnum.PARTIALLY_CANCELLED)]
        PARTIALLY_CANCELLED = 12,

        [TransactionMap(TransactionStatusMerchantEnum.INCOMPLETE)]
        ABORTED_BY_MERCHANT = 13,

        [TransactionMap(TransactionStatusMerchantEnum.INVITATION_SENT)]
        INVITATION_SENT = 14,

        [TransactionMap(TransactionStatusMerchantEnum.INVITATION_SENT)]
        AWAITING_REDIRECT = 15,

        [TransactionMap(TransactionStatusMerchantEnum.BLOCKED)]
        BLOCKED = 16,

        [TransactionMap(TransactionStatusMerchantEnum.CONTESTED_SALE)]
        CONTESTED_SALE = 17,

        /// <summary>
        /// With BLOCKED_PENDENCY, BLOCKED covers both 16 and 18.
        /// </summary>
        [TransactionMap(TransactionStatusMerchantEnum.BLOCKED)]
        BLOCKED_PENDENCY = 18
    }

}
