/*
 * Shows installment options bound to Installments and exposes the chosen one through
 * SelectedInstallment. ReadOnly, RecurrenceEnabled, IsRecurrence, ColumnNumber and ColumnsMargin
 * are bindable settings for the markup. The recurrence handler copies RecurrenceInstallment into
 * SelectedInstallment, so checking recurrence makes that installment the selection. Mouse-wheel
 * input over the sender is passed on to its parent, so the wheel acts on the parent rather than on
 * the sender.
 */
using TalbeDex.UI.Windows.Domain.Model;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TalbeDex.UI.Windows.View.Controls
{
    /// <summary>
    /// Interaction logic for InstallmentsControl.xaml
    /// </summary>
    public partial class InstallmentsControl : UserControl
    {
        public InstallmentsControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Registered under the name "Installments", which is the name bindings use. The field name
        /// differs from it.
        /// </summary>
        public static readonly DependencyProperty InstallmentsControlProperty =
            DependencyProperty.Register("Installments", typeof(ObservableCollection<InstallmentsMOD>), typeof(InstallmentsControl));

        public static readonly DependencyProperty RecurrenceEnabledProperty =
            DependencyProperty.Register("RecurrenceEnabled", typeof(bool), typeof(InstallmentsControl));

        public static readonly DependencyProperty ReadOnlyProperty =
            DependencyProperty.Register("ReadOnly", typeof(bool), typeof(InstallmentsControl));

        public ObservableCollection<InstallmentsMOD> Installments
        {
            get { return (ObservableCollection<InstallmentsMOD>)GetValue(InstallmentsControlProperty); }
            set { SetValue(InstallmentsControlProperty, value); }
        }

        public bool RecurrenceEnabled
        {
            get { return (bool)GetValue(RecurrenceEnabledProperty); }
            set { SetValue(RecurrenceEnabledProperty, value); }
        }

        public bool ReadOnly
        {
            get { return (bool)GetValue(ReadOnlyProperty); }
            set { SetValue(ReadOnlyProperty, value); }
        }

        public static DependencyProperty SelectedInstallmentProperty =
            DependencyProperty.Register("SelectedInstallment", typeof(InstallmentsMOD), typeof(InstallmentsControl));

        public InstallmentsMOD SelectedInstallment
        {
            get { return (InstallmentsMOD)GetValue(SelectedInstallmentProperty); }
            set { SetValue(SelectedInstallmentProperty, value); }
        }


        public static DependencyProperty RecurrenceInstallmentProperty =
            DependencyProperty.Register("RecurrenceInstallment", typeof(InstallmentsMOD), typeof(InstallmentsControl));

        public InstallmentsMOD RecurrenceInstallment
        {
            get { return (InstallmentsMOD)GetValue(RecurrenceInstallmentProperty); }
            set { SetValue(RecurrenceInstallmentProperty, value); }
        }

        public static DependencyProperty IsRecurrenceProperty =
        DependencyProperty.Register("IsRecurrence", typeof(bool), typeof(InstallmentsControl));

        public bool IsRecurrence
        {
            get { return (bool)GetValue(IsRecurrenceProperty); }
            set { SetValue(IsRecurrenceProperty, value); }
        }

        /// <summary>
        /// Binds under the name ColumnNumber, not Columns, and its value is a string rather than a
        /// number.
        /// </summary>
        public static DependencyProperty ColumnsProperty =
       DependencyProperty.Register("ColumnNumber", typeof(string), typeof(InstallmentsControl));

        public string ColumnNumber
        {
            get { return (string)GetValue(ColumnsProperty); }
            set { SetValue(ColumnsProperty, value); }
        }

        public static DependencyProperty ColumnsMarginProperty =
       DependencyProperty.Register("ColumnsMargin", typeof(Thickness), typeof(InstallmentsControl));

        public Thickness ColumnsMargin
        {
            get { return (Thickness)GetValue(ColumnsMarginProperty); }
            set { SetValue(ColumnsMarginProperty, value); }
        }

        /// <summary>
        /// Marks the preview event handled, which stops the sender from handling the wheel itself.
        /// It then raises a new MouseWheel event on the sender's logical parent with the same
        /// device, timestamp and delta, and the event bubbles upward from there. Source is set to
        /// the sender, so outer handlers can see where the wheel turned. The sender must be a
        /// Control whose Parent is a UIElement. The e.Handled check skips events that another
        /// handler has already consumed.
        /// </summary>
        private void HandlePreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!e.Handled)
            {
                e.Handled = true;
                var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                eventArg.RoutedEvent = MouseWheelEvent;
                eventArg.Source = sender;
                var parent = ((Control)sender).Parent as UIElement;
                parent.RaiseEvent(eventArg);
            }
        }

        /// <summary>
        /// Overwrites SelectedInstallment with RecurrenceInstallment even when that value is null,
        /// and a null value clears the selection.
        /// </summary>
        private void CheckRecurrenceInstallment(object sender, RoutedEventArgs e)
        {
            SelectedInstallment = RecurrenceInstallment;
        }
    }
}
