/*
 * Code-behind for the new-sale page that passes keyboard and tab events to the NewSaleVM held in
 * DataContext. Return with a positive value selects SaudeTab and runs the card-tab command.
 * Numeric or clear keys in an editable box run the value-changed command. Any value edit selects
 * emptytab, and each tab change sends the selected tab's Name. Tab and Shift+Tab move a flip view
 * forward and back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using GalaSoft.MvvmLight.Messaging;

using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;

using log4net;

namespace TalbeDex.UI.Windows.View.Modules.Sale
{
    /// <summary>
    /// Interaction logic for NewSalePage.xaml
    /// </summary>
    public partial class NewSalePage : UserControl
    {
        public NewSalePage()
        {
            this.InitializeComponent();
            AnalyticsLogger.SendAnalyticsViewHitAsync("Nova_Venda");
        }

        private void OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Both casts throw if sender is not a TextBox or if DataContext holds a different
            // type.
            var sourceTextBox = (TextBox)sender;
            var vm = (NewSaleVM)DataContext;

            if (Key.Return == e.Key)
            {
                // A zero or negative value leaves the tab selection unchanged, so Return does
                // nothing until an amount is entered.
                if (ctbSaleValue.Number > 0)
                {
                    SaudeTab.IsSelected = true;

                    vm.OnCardTabSelected.Execute(null);
                }
            }
            else if (ValidationHelper.IsNumericOrClearKey(e.Key) && !sourceTextBox.IsReadOnly)
            {
                vm.ValueTextChanged.Execute(null);
            }
        }

        private void ctbSaleValue_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Every edit drops the tab chosen earlier, so after changing the amount SaudeTab
            // returns only through Return.
            emptytab.IsSelected = true;
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            ctbSaleValue.Focus();
        }

        private void TabChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles, so events whose source is not a TabControl, such as those
            // from a nested list, are ignored.
            TabControl sourceTabControl = e.Source as TabControl;

            if (sourceTabControl != null && DataContext != null)
            {
                var vm = (NewSaleVM)DataContext;
                var selectedTab = (TabItem)TabControl.SelectedItem;

                if (null != selectedTab)
                {
                    vm.OnTabChanged.Execute(selectedTab.Name);
                }
            }
        }

        private void FlipViewDatePicker_HandleTab(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.Tab) && (Keyboard.Modifiers == ModifierKeys.None))
            {
                CheckFlip.GoForward();
            }
        }

        private void FlipViewValueField_HandleTab(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.Tab) && (Keyboard.Modifiers == ModifierKeys.Shift))
            {
                CheckFlip.GoBack();
            }
        }
    }
}
