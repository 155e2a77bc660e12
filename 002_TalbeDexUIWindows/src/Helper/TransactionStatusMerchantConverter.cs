using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Helper.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace TalbeDex.UI.Windows.Helper
{
    /// <summary>
    /// Shows a detailed status text (a TransactionStatusEnum name) as the merchant status of its
    /// TransactionMap attribute; a text that names no detailed status gives NONE.
    /// </summary>
    public class TransactionStatusMerchantConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TransactionStatusEnum status;
            return Enum.TryParse(value as string, out status)
                ? status.GetAttributeValue<TransactionMapAttribute, TransactionStatusMerchantEnum>(attribute => attribute.Status)
                : TransactionStatusMerchantEnum.NONE;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
