/*
 * Coarse statuses that TransactionStatusEnum maps onto. Each shares its number with the detailed
 * status of the same name, so the detailed values 7 to 11, 13, 15 and 18 have no member here; NONE
 * (0) is labelled AllStatus.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum TransactionStatusMerchantEnum
    {
        [I18n(MessagesEnum.AllStatus)] NONE = 0,
        [I18n(MessagesEnum.Approved)] APPROVED = 1,
        [I18n(MessagesEnum.Completed)] COMPLETE = 2,
        [I18n(MessagesEnum.Denied)] DISAPPROVED = 3,
        [I18n(MessagesEnum.Incomplete)] INCOMPLETE = 4,
        [I18n(MessagesEnum.Cancelled)] CANCELLED = 5,
        [I18n(MessagesEnum.CancellationRequested)] CANCEL_REQUESTED = 6,
        [I18n(MessagesEnum.PartiallyCancelled)] PARTIALLY_CANCELLED = 12,
        [I18n(MessagesEnum.InvitationSent)] INVITATION_SENT = 14,
        [I18n(MessagesEnum.Blocked)] BLOCKED = 16,
        [I18n(MessagesEnum.ContestedSale)] CONTESTED_SALE = 17
    }


}
