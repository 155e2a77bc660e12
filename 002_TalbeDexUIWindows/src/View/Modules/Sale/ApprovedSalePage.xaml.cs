/*
 * Code-behind for the approved-sale page. Once constructed, it sends one analytics view hit.
 * Whenever a new view model becomes its DataContext, it rebuilds the items of the receipt
 * drop-down from that model. The first item always runs the receipt command, and a second item
 * running the split receipt command is added only for catalog transactions.
 */
using System.Windows.Controls;
using System.Collections.ObjectModel;

using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.View.Controls.SplitButton;

using log4net;

using CommonServiceLocator;

namespace TalbeDex.UI.Windows.View.Modules.Sale
{
    /// <summary>
    /// Interaction logic for ApprovedSalePage.xaml
    /// </summary>
    public partial class ApprovedSalePage : UserControl
    {
        public ApprovedSalePage()
        {
            this.InitializeComponent();
            // The drop-down is built from the view model navigation shows, which the DataTemplate
            // sets as DataContext after construction.
            DataContextChanged += (sender, args) => BuildReceiptItems(args.NewValue as ApprovedSaleVM);

            AnalyticsLogger.SendAnalyticsViewHitAsync("Transacao_Aprovada");
        }

        private void BuildReceiptItems(ApprovedSaleVM viewModel)
        {
            // A null DataContext, or one that is not an ApprovedSaleVM, leaves the current items
            // as they are.
            if (viewModel == null)
            {
                return;
            }

            var items = new ObservableCollection<DropDownButtonItem>();

            items.Add(new DropDownButtonItem
            {
                Title = TranslationHelper.GetUIString(MessagesEnum.TransactionReceipt),
                    Command = viewModel.ReceiptActionCommand
            });

            if (viewModel.IsCatalogTransaction)
            {
                items.Add(new DropDownButtonItem
                {
                    Title = TranslationHelper.GetUIString(MessagesEnum.SplitReceipt),
                        Command = viewModel.SplitReceiptActionCommand
                });
            }

            // The new collection replaces the old one rather than adding to it, so repeated
            // DataContext changes never stack duplicate entries.
            this.ReceiptDropDownButton.ItemsSource = items;
        }
    }
}
