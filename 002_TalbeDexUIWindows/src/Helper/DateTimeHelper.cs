/*
 * Turns a date-range choice into start and end bounds relative to DateTime.Today. The bounds are
 * built with the StartOfDay, EndOfDay and FirstDayOfMonth extension methods. It returns both
 * bounds joined as "from;to", with the separators quoted in the format so the culture cannot
 * change them.
 */
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Extensions;
using System;

namespace TalbeDex.UI.Windows.Helper
{
    public static class DateTimeHelper
    {
        public const string DateAndTimeShortYear = "dd/MM/yy HH:mm";
        public const string DateAndTimeShortYearWithSeconds = "dd/MM/yy HH:mm:ss";
        /// <summary>
        /// Overload for callers that only need the text and discard the bounds.
        /// </summary>
        public static string CalculateDateTimeInterval(DateRangeEnum date)
        {
            DateTime dateFrom;
            DateTime dateTo;

            return CalculateDateTimeInterval(date, out dateFrom, out dateTo);
        }
        public static string CalculateDateTimeInterval(DateRangeEnum date, out DateTime dateFrom, out DateTime dateTo)
        {
            switch (date)
            {
                case DateRangeEnum.Today:
                    var today = DateTime.Today;
                    dateFrom = today.StartOfDay();
                    dateTo = today.EndOfDay();
                    break;
                case DateRangeEnum.Yesterday:
                    var yesterday = DateTime.Today.AddDays(-1);
                    dateFrom = yesterday.StartOfDay();
                    dateTo = yesterday.EndOfDay();
                    break;
                // Spans eight calendar days, from seven days before today through the end of
                // today.
                case DateRangeEnum.LastSevenDays:
                    dateFrom = DateTime.Today.AddDays(-7).StartOfDay();
                    dateTo = DateTime.Today.EndOfDay();
                    break;
                case DateRangeEnum.CurrentMonth:
                    dateFrom = DateTime.Today.FirstDayOfMonth().StartOfDay();
                    // The month's first day plus one month, minus one day, is the last day of the
                    // month. On 15 March this gives 31 March.
                    dateTo = DateTime.Today.FirstDayOfMonth().AddMonths(1).AddDays(-1).EndOfDay();
                    break;
                case DateRangeEnum.LastMonth:
                    dateFrom = DateTime.Today.FirstDayOfMonth().AddMonths(-1).StartOfDay();
                    // One day before this month's first day is the end of last month. On 15 March
                    // this gives the end of 28 or 29 February.
                    dateTo = DateTime.Today.FirstDayOfMonth().AddDays(-1).EndOfDay();
                    break;
                case DateRangeEnum.NextMonth:
                    dateFrom = DateTime.Today.FirstDayOfMonth().AddMonths(1).StartOfDay();
                    dateTo = DateTime.Today.FirstDayOfMonth().AddMonths(2).AddDays(-1).EndOfDay();
                    break;
                case DateRangeEnum.NextSevenDays:
                    dateFrom = DateTime.Today.StartOfDay();
                    dateTo = DateTime.Today.AddDays(7).EndOfDay();
                    break;
                case DateRangeEnum.Tomorrow:
                    var tomorrow = DateTime.Today.AddDays(1);
                    dateFrom = tomorrow.StartOfDay();
                    dateTo = tomorrow.EndOfDay();
                    break;
                default:
                    // Any other enum value leaves both bounds at DateTime.MinValue. The text then
                    // reads "01/01/0001 00:00:00;01/01/0001 00:00:00".
                    dateFrom = default(DateTime);
                    dateTo = default(DateTime);
                    break;
            }

            return dateFrom.ToString("dd'/'MM'/'yyyy HH:mm:ss") + ";" + dateTo.ToString("dd'/'MM'/'yyyy HH:mm:ss");
        }
    }
}
