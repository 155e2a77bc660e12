/*
 * Code-behind for a page whose constructor only loads XAML and whose single handler, on a
 * visibility change of an empty results grid, scrolls its templated ScrollViewer back to the top.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TalbeDex.UI.Windows.View.Modules.History
{
    /// <summary>
    /// Interaction logic for RevenueInstallmentsHistoryPage.xaml
    /// </summary>
    public partial class RevenueInstallmentsHistoryPage : UserControl
    {
        /// <summary>
        /// Construtor principal do tipo <see cref="RevenueInstallmentsHistoryPage"/>
        /// </summary>
        public RevenueInstallmentsHistoryPage()
        {
            InitializeComponent();
        }

        #region [ Métodos ]
        /// <summary>
        /// Visibilidade desse item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Example: with 0 items and a template root Border holding a ScrollViewer, the view
            // scrolls to the top; with 5 items, or before the template creates children, nothing
            // happens.
            if (this.uiResultsGrid.Items.Count == 0 && VisualTreeHelper.GetChildrenCount(this.uiResultsGrid) > 0)
            {
                // mexendo na visualTreeHelper
                var decorator = VisualTreeHelper.GetChild(this.uiResultsGrid, 0) as Decorator;

                if (decorator != null)
                {
                    // Only a ScrollViewer directly inside the first child is found; a deeper one
                    // is not searched for.
                    if (decorator.Child != null && decorator.Child as ScrollViewer != null)
                    {
                        (decorator.Child as ScrollViewer).ScrollToTop();
                    }
                }
            }
        }
        #endregion
    }
}
