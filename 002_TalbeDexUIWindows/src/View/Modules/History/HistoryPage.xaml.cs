/*
 * Code-behind for a page that reports an analytics view hit when it is constructed and, when an
 * empty results grid changes visibility, scrolls that grid's inner scroll viewer back to the top.
 */
namespace TalbeDex.UI.Windows.View.Modules.History
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    /// <summary>
    /// Interaction logic for HistoryPage.xaml
    /// </summary>
    public partial class HistoryPage : UserControl
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public HistoryPage()
        {
            InitializeComponent();

            Helper.AnalyticsLogger.SendAnalyticsViewHitAsync("Operacoes");
        }

        /// <summary>
        /// Visibilidade desse item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Acts only on an empty grid whose template has already produced visual children;
            // without the count check, GetChild(…, 0) would throw before the template is applied.
            if (this.uiResultsGrid.Items.Count == 0 && VisualTreeHelper.GetChildrenCount(this.uiResultsGrid) > 0)
            {
                // mexendo na visualTreeHelper
                var decorator = VisualTreeHelper.GetChild(this.uiResultsGrid, 0) as Decorator;

                if (decorator != null)
                {
                    // The template root must be a Decorator wrapping a ScrollViewer; any other
                    // shape leaves the scroll position unchanged.
                    if (decorator.Child != null && decorator.Child as ScrollViewer != null)
                    {
                        (decorator.Child as ScrollViewer).ScrollToTop();
                    }
                }
            }
        }
    }
}
