/*
 * Holds .NET date/time format strings; for example, GetFiscalDate formats with
 * SHORT_DATE_INVERTED_COMPACT_FORMAT.
 */
namespace TalbeDex.Integrator.Core.Helper
{
    public class DateHelper
    {
        /// <summary>
        /// HH is a 24-hour clock and fff adds milliseconds; the compact formats have no separators.
        /// </summary>
        public static string FULL_24H_FORMAT = "dd/MM/yyyy HH:mm:ss.fff";
        public static string SHORT_DATE_COMPACT_FORMAT = "ddMMyyyy";
        public static string SHORT_SHORT_DATE_COMPACT_FORMAT = "MMyy";
        public static string BIRTHDAY_DATE_FORMAT = "ddMM";
        public static string SHORT_DATE_INVERTED_COMPACT_FORMAT = "yyyyMMdd";
        public static string FULL_INVERTED_COMPACT_24H_FORMAT = "yyyyMMddHHmmss";
        public static string SHORT_TIME_COMPACT_24H_FORMAT = "HHmmss";
    }
}
