/*
 * Code-behind for a page with no analytics call; its only logic scrolls the results grid's
 * ScrollViewer to the top when the grid is empty and its visibility changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TalbeDex.UI.Windows.View.Modules.History
{
    /// <summary>
    /// Interaction logic for RevenueHistoryPage.xaml
    /// </summary>
    public partial class RevenueHistoryPage : UserControl
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public RevenueHistoryPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Visibilidade desse item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Both conditions must hold: zero items, so a populated list keeps its position, and
            // at least one visual child, so GetChild(…, 0) has something to return.
            if (this.uiResultsGrid.Items.Count == 0 && VisualTreeHelper.GetChildrenCount(this.uiResultsGrid) > 0)
            {
                // mexendo na visualTreeHelper
                var decorator = VisualTreeHelper.GetChild(this.uiResultsGrid, 0) as Decorator;

                if (decorator != null)
                {
                    // The Child null test is already covered by the cast test, since as yields
                    // null for a null child.
                    if (decorator.Child != null && decorator.Child as ScrollViewer != null)
                    {
                        (decorator.Child as ScrollViewer).ScrollToTop();
                    }
                }
            }
        }
    }
}
