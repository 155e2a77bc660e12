/*
 * Transaction search orders with the same six members and labels as RevenueSearchOrderEnum, but
 * their TransactionSearchOrder attributes pair TransactionSortEnum fields with DirectionEnum.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum TransactionSearchOrderEnum
    {
        [I18n(MessagesEnum.RecentOrder)][TransactionSearchOrder(TransactionSortEnum.DATE, DirectionEnum.DSC)] RECENT,
        [I18n(MessagesEnum.OlderOrder)][TransactionSearchOrder(TransactionSortEnum.DATE, DirectionEnum.ASC)] OLDER,
        [I18n(MessagesEnum.ValueDscOrder)][TransactionSearchOrder(TransactionSortEnum.VALUE, DirectionEnum.DSC)] VALUEDSC,
        [I18n(MessagesEnum.ValueAscOrder)][TransactionSearchOrder(TransactionSortEnum.VALUE, DirectionEnum.ASC)] VALUEASC,
        /// <summary>
        /// NAMEASC and NAMEDSC use TransactionSortEnum.NAME, whose text is name rather than the
        /// clientName used on the revenue side.
        /// </summary>
        [I18n(MessagesEnum.NameAscOrder)][TransactionSearchOrder(TransactionSortEnum.NAME, DirectionEnum.ASC)] NAMEASC,
        [I18n(MessagesEnum.NameDscOrder)][TransactionSearchOrder(TransactionSortEnum.NAME, DirectionEnum.DSC)] NAMEDSC
    };
}
