/*
 * Turns an expiration date given as ddMMyy text into a schedule counted from today. Type 1 is
 * monthly and type 2 repeats every numberOfDays days. CalculateRecurrenceDates returns the start,
 * end and expiration as strings. GenerateNumberOfRecurrences uses the same month and day helpers
 * to count the occurrences. Any other type leaves start and end null and gives a count of -1.
 */
using System;
using System.Globalization;

namespace TalbeDex.UI.Windows.Helper
{
    public class RecurrenceDates
    {
        public string RecurrenceStart { get; set; }
        public string RecurrenceEnd { get; set; }
        public string RecurrenceExpiration { get; set; }
    }

    class RecurrenceHelper
    {
        /// <summary>
        /// The / here becomes the current culture's date separator, since the ToString calls pass
        /// no culture.
        /// </summary>
        public const string DateShortYear = "dd/MM/yy";

        public static RecurrenceDates CalculateRecurrenceDates(string expirationDate, decimal recurrenceType, decimal numberOfDays = 0)
        {
            RecurrenceDates recurrenceDates = new RecurrenceDates();
            DateTime dateNow = DateTime.Today;
            DateTime dateExpirationFormated = DateTime.ParseExact(expirationDate, "ddMMyy", CultureInfo.InvariantCulture);

            if (decimal.One.Equals(recurrenceType))
            {
                // The first occurrence is one month after today, not today.
                recurrenceDates.RecurrenceStart = dateNow.AddMonths(1).ToString(DateShortYear);
                var monthsCount = CalculateMonthsBetweenDates(dateNow, dateExpirationFormated);
                recurrenceDates.RecurrenceEnd = dateNow.AddMonths(monthsCount).ToString(DateShortYear);
            }
            else if (2m.Equals(recurrenceType))
            {
                var daysCount = CalculateDaysBetweenDates(dateNow, dateExpirationFormated);
                recurrenceDates.RecurrenceStart = dateNow.AddDays((double)(numberOfDays)).ToString(DateShortYear);
                // Trims the span down to a whole multiple of the step. For example, 100 days with
                // a step of 30 ends at today + 90. A step of 0 throws DivideByZeroException.
                while (daysCount % numberOfDays != 0)
                    daysCount--;

                recurrenceDates.RecurrenceEnd = dateNow.AddDays(daysCount).ToString(DateShortYear);
            }

            recurrenceDates.RecurrenceExpiration = dateExpirationFormated.ToString(DateShortYear);

            return recurrenceDates;
        }

        private static int CalculateMonthsBetweenDates(DateTime date1, DateTime date2)
        {
            int months1 = date1.Year * 12 + date1.Month;
            int months2 = (date2.Year * 12 + date2.Month) - months1;

            // The last month counts only if the expiry day has been reached. From day 20 to day 10
            // three months later gives 3 - 1 = 2.
            if (date2.Day.CompareTo(date1.Day) < 0)
            {
                months2--;
            }
            return months2;
        }

        private static int CalculateDaysBetweenDates(DateTime date1, DateTime date2)
        {
            return (date2 - date1).Days;
        }

        public static int GenerateNumberOfRecurrences(string expirationDate, decimal recurrenceType, decimal numberOfDays = 0)
        {
            DateTime dateExpirationFormated = DateTime.ParseExact(expirationDate, "ddMMyy", CultureInfo.InvariantCulture);
            if (decimal.One.Equals(recurrenceType))
            {
                return CalculateMonthsBetweenDates(DateTime.Today, dateExpirationFormated) + 1;
            }
            else if (2m.Equals(recurrenceType))
            {
                // The cast truncates and the +1 counts the first occurrence: 95 days / 30 = 3.17 →
                // 3 + 1 = 4. A step of 0 throws DivideByZeroException.
                return (int)(CalculateDaysBetweenDates(DateTime.Today, dateExpirationFormated) / numberOfDays) + 1;
            }

            return -1;
        }
    }
}
