/*
 * Receipt states numbered 1 to 7, each labelled through I18n; 0 names no member.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum ReceiptStatusEnum
    {
        /// <summary>
        /// The member is spelled PAYED, but its label key is Paid.
        /// </summary>
        [I18n(MessagesEnum.Paid)]
        PAYED = 1,

        [I18n(MessagesEnum.Unpaid)]
        UNPAID = 2,

        [I18n(MessagesEnum.Anticipated)]
        ANTICIPATED = 3,

        [I18n(MessagesEnum.AnticipationRequested)]
        ANTICIPATION_REQUESTED = 4,

        [I18n(MessagesEnum.Reversed)]
        REVERSED = 5,

        [I18n(MessagesEnum.Cancelled)]
        CANCELLED = 6,

        [I18n(MessagesEnum.CancellationRequested)]
        CANCEL_REQUESTED = 7
    }

}
