/*
 * Revenue search orders; each pairs an I18n label with a RevenueSearchOrder made of a
 * RevenueSortEnum field and a DirectionEnum direction.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum RevenueSearchOrderEnum
    {
        /// <summary>
        /// RECENT is DATE with DSC, so the newest comes first, and OLDER reverses it; NAME sorts by
        /// the clientName text.
        /// </summary>
        [I18n(MessagesEnum.RecentOrder)][RevenueSearchOrder(RevenueSortEnum.DATE, DirectionEnum.DSC)] RECENT,
        [I18n(MessagesEnum.OlderOrder)][RevenueSearchOrder(RevenueSortEnum.DATE, DirectionEnum.ASC)] OLDER,
        [I18n(MessagesEnum.ValueDscOrder)][RevenueSearchOrder(RevenueSortEnum.VALUE, DirectionEnum.DSC)] VALUEDSC,
        [I18n(MessagesEnum.ValueAscOrder)][RevenueSearchOrder(RevenueSortEnum.VALUE, DirectionEnum.ASC)] VALUEASC,
        [I18n(MessagesEnum.NameAscOrder)][RevenueSearchOrder(RevenueSortEnum.NAME , DirectionEnum.ASC)] NAMEASC,
        [I18n(MessagesEnum.NameDscOrder)][RevenueSearchOrder(RevenueSortEnum.NAME, DirectionEnum.DSC)] NAMEDSC
    };
}
