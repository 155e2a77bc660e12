/*
 * Sets a date range in one of two ways: by choosing a preset, which fills the text and both bounds
 * from a helper, or by picking two days in a popup, which OK widens to whole days. DateFrom,
 * DateTo, Date, SelectedDateRange and PastOnly are dependency properties, so a parent view can
 * bind to them and see each value the handlers write. Cancel only closes the popup.
 */
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Extensions;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace TalbeDex.UI.Windows.View.Controls
{
    /// <summary>
    /// Interação lógica para DateRangeControl.xam
    /// </summary>
    public partial class DateRangeControl : UserControl
    {
        public DateRangeControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// OnDateRangeListSelected reads this to choose which interval to compute. No metadata is
        /// registered, so it starts at the enum's zero value.
        /// </summary>
        public DateRangeEnum SelectedDateRange
        {
            get { return (DateRangeEnum)GetValue(SelectedDateRangeProperty); }
            set { SetValue(SelectedDateRangeProperty, value); }
        }

        public string Date
        {
            get { return (string)GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        /// <summary>
        /// Starts as DateTime.MinValue. OnOkClick falls back to that value when no start day is
        /// picked and nothing has set this property yet.
        /// </summary>
        public DateTime DateFrom
        {
            get { return (DateTime)GetValue(DateFromControlProperty); }
            set { SetValue(DateFromControlProperty, value); }
        }

        public DateTime DateTo
        {
            get { return (DateTime)GetValue(DateToControlProperty); }
            set { SetValue(DateToControlProperty, value); }
        }

        public bool PastOnly
        {
            get { return (bool)GetValue(PastOnlyProperty); }
            set { SetValue(PastOnlyProperty, value); }
        }

        /// <summary>
        /// Bindings find this property by its registered name "DateFrom", not by the field name,
        /// and the same holds for DateTo below.
        /// </summary>
        public static readonly DependencyProperty DateFromControlProperty =
            DependencyProperty.Register("DateFrom", typeof(DateTime), typeof(DateRangeControl));

        public static readonly DependencyProperty DateToControlProperty =
            DependencyProperty.Register("DateTo", typeof(DateTime), typeof(DateRangeControl));

        public static readonly DependencyProperty DateProperty =
            DependencyProperty.Register("Date", typeof(string), typeof(DateRangeControl));

        public static readonly DependencyProperty SelectedDateRangeProperty =
            DependencyProperty.Register("SelectedDateRange", typeof(DateRangeEnum), typeof(DateRangeControl));

        public static readonly DependencyProperty PastOnlyProperty =
           DependencyProperty.Register("PastOnly", typeof(bool), typeof(DateRangeControl));


        /// <summary>
        /// Closes the popup without changing DateFrom or DateTo. Days picked in the popup stay in
        /// the pickers, and a later OK applies them.
        /// </summary>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            uiDateRangePop.IsOpen = false;
        }

        /// <summary>
        /// Widens the two picked days to whole days, from the start of the first day to the end of
        /// the last, so items stamped later on the final day still fall inside the range. A day
        /// left unpicked keeps its bound's current day.
        /// </summary>
        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            DateFrom = (uiDateFrom.SelectedDate ?? DateFrom).StartOfDay();
            DateTo = (uiDateTo.SelectedDate ?? DateTo).EndOfDay();
            uiDateRangePop.IsOpen = false;
        }

        private void OnDateRangeListSelected(object sender, RoutedEventArgs e)
        {
            DateTime starDate, endDate;
            // The helper returns the display text for the preset and passes both bounds back
            // through out parameters. These replace any range set earlier through OK.
            Date = DateTimeHelper.CalculateDateTimeInterval(SelectedDateRange, out starDate, out endDate);
            DateFrom = starDate;
            DateTo = endDate;
        }
    }
}
