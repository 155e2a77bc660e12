/*
 * Multi-binding converter that can cut a combo box's date-range choices down to ranges not
 * reaching past today. It expects values[0] to be a ComboboxItem array and values[1] a bool flag.
 * When the flag is false, all items are returned unchanged.
 */
using TalbeDex.UI.Windows.Helper.Classes;
using TalbeDex.UI.Windows.Helper.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace TalbeDex.UI.Windows.Helper
{
    public class DateRangeEnumPastOnly : IMultiValueConverter
    {
        /// <summary>
        /// Only these ranges end no later than today. NextMonth, NextSevenDays and Tomorrow are
        /// filtered out.
        /// </summary>
        private static List<DateRangeEnum> pastValues = new List<DateRangeEnum>()
        {
            DateRangeEnum.Today,
            DateRangeEnum.CurrentMonth,
            DateRangeEnum.LastMonth,
            DateRangeEnum.LastSevenDays,
            DateRangeEnum.Yesterday
        };

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var baseList = ((ComboboxItem[])values[0]).ToList();
            //Somente datas passadas
            if ((bool)values[1])
            {
                // Each item's Value must be a boxed int holding the enum value, or the unboxing
                // cast throws.
                baseList = baseList.Where(item => pastValues.Contains((DateRangeEnum)(int)item.Value)).ToList();
            }

            return baseList;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
