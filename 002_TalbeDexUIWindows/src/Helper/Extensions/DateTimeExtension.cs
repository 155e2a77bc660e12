using System;

namespace TalbeDex.UI.Windows.Helper.Extensions
{
    /// <summary>
    /// Day and month bounds; the kind of the date is kept.
    /// </summary>
    public static class DateTimeExtension
    {
        /// <summary>
        /// 00:00:00 of the same day.
        /// </summary>
        public static DateTime StartOfDay(this DateTime date)
        {
            return date.Date;
        }

        /// <summary>
        /// The last tick of the same day, 23:59:59.9999999.
        /// </summary>
        public static DateTime EndOfDay(this DateTime date)
        {
            return date.Date.AddDays(1).AddTicks(-1);
        }

        /// <summary>
        /// The first day of the same month, at 00:00:00.
        /// </summary>
        public static DateTime FirstDayOfMonth(this DateTime date)
        {
            return date.Date.AddDays(1 - date.Day);
        }
    }
}
