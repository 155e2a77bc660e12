/*
 * Shows PaymentBrandInstallmentsMOD items in RadioPbList and keeps the list's selection in step
 * with the SelectedPaymentBrandControl dependency property in both directions. A user pick is
 * written to the property. A value set from outside selects that item, or clears the list when the
 * value is null. AddGrouping groups the list's default view by each item's IsEcommerce value.
 */
using TalbeDex.UI.Windows.Domain.Model;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace TalbeDex.UI.Windows.View.Controls
{
    /// <summary>
    /// Interaction logic for PaymentBrandControl.xaml
    /// </summary>
    public partial class PaymentBrandControl : UserControl
    {
        public static readonly DependencyProperty PaymentBrandControlProperty =
           DependencyProperty.Register("PaymentBrandControlList", typeof(ObservableCollection<PaymentBrandInstallmentsMOD>), typeof(PaymentBrandControl));

        public static DependencyProperty ReadOnlyProperty =
        DependencyProperty.Register("ReadOnly", typeof(bool), typeof(PaymentBrandControl));

        public static DependencyProperty SelectedPaymentBrandProperty =
            DependencyProperty.Register("SelectedPaymentBrandControl", typeof(PaymentBrandInstallmentsMOD), typeof(PaymentBrandControl), new PropertyMetadata(OnSelectedPaymentBrandPropertyChanged));

        private CollectionView paymentBrandListView;

        /// <summary>
        /// Runs only when the property's value actually changes. A write from
        /// RadioPbList_SelectionChanged comes back here with that item already selected, so
        /// re-setting SelectedItem raises no new SelectionChanged and the round trip ends.
        /// </summary>
        private static void OnSelectedPaymentBrandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as PaymentBrandControl;
            if (control != null)
            {
                if (e.NewValue == null)
                {
                    control.RadioPbList.UnselectAll();
                }
                else
                {
                    control.RadioPbList.SelectedItem = e.NewValue;
                }
            }
        }

        public PaymentBrandControl()
        {
            this.InitializeComponent();
        }

        public bool ReadOnly
        {
            get { return (bool)GetValue(ReadOnlyProperty); }
            set { SetValue(ReadOnlyProperty, value); }
        }

        public ObservableCollection<PaymentBrandInstallmentsMOD> PaymentBrandControlList
        {
            get { return (ObservableCollection<PaymentBrandInstallmentsMOD>)GetValue(PaymentBrandControlProperty); }
            set { SetValue(PaymentBrandControlProperty, value); }
        }

        public PaymentBrandInstallmentsMOD SelectedPaymentBrandControl
        {
            get { return (PaymentBrandInstallmentsMOD)GetValue(SelectedPaymentBrandProperty); }
            set { SetValue(SelectedPaymentBrandProperty, value); }
        }

        /// <summary>
        /// Items must be PaymentBrandInstallmentsMOD, or the cast throws. After UnselectAll,
        /// SelectedItem is null, which sets the property back to null.
        /// </summary>
        private void RadioPbList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectedPaymentBrandControl = (PaymentBrandInstallmentsMOD)((Selector)sender).SelectedItem;
        }

        private void AddGrouping(object sender, System.Windows.RoutedEventArgs e)
        {
            // The default view is shared by every control that shows the same collection without
            // its own view, so this grouping appears there too.
            this.paymentBrandListView = (CollectionView)CollectionViewSource.GetDefaultView(this.RadioPbList.ItemsSource);
            if (this.paymentBrandListView != null)
            {
                // Clearing first stops repeated calls from stacking a second IsEcommerce grouping.
                this.paymentBrandListView.GroupDescriptions.Clear();
                PropertyGroupDescription groupDescription = new PropertyGroupDescription("IsEcommerce");
                this.paymentBrandListView.GroupDescriptions.Add(groupDescription);
            }
        }
    }
}
