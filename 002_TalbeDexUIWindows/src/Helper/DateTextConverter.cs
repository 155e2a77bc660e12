using System;
using System.Globalization;
using System.Windows.Data;

namespace TalbeDex.UI.Windows.Helper
{
    /// <summary>
    /// Binds a DatePicker's SelectedDate to a model's date text, which RevenueMOD.UpdateInstallments
    /// parses as "dd/MM/yyyy HH:mm:ss"; a text in any other form shows no date.
    /// </summary>
    public class DateTextConverter : IValueConverter
    {
        private const string Format = "dd/MM/yyyy HH:mm:ss";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime date;
            return DateTime.TryParseExact(value as string, Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? string.Empty : ((DateTime)value).ToString(Format, CultureInfo.InvariantCulture);
        }
    }
}
