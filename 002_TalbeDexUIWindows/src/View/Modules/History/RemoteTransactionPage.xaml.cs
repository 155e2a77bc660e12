/*
 * Code-behind for the remote-transactions page: the constructor loads the XAML and reports a view
 * hit named "Operacoes_Remotas", and a visibility-change handler resets the scroll of the empty
 * results grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TalbeDex.UI.Windows.View.Modules.History
{
    /// <summary>
    /// Interaction logic for RemoteTransactionPage.xaml
    /// </summary>
    public partial class RemoteTransactionPage : UserControl
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public RemoteTransactionPage()
        {
            InitializeComponent();

            Helper.AnalyticsLogger.SendAnalyticsViewHitAsync("Operacoes_Remotas");
        }

        /// <summary>
        /// Visibilidade desse item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Sender and event data are ignored; the check runs only when uiResultsGrid has no
            // items and already has a visual child, since GetChild on a childless element throws.
            if (this.uiResultsGrid.Items.Count == 0 && VisualTreeHelper.GetChildrenCount(this.uiResultsGrid) > 0)
            {
                // mexendo na visualTreeHelper
                var decorator = VisualTreeHelper.GetChild(this.uiResultsGrid, 0) as Decorator;

                // A null here means the first visual child is not a Decorator, and nothing is
                // scrolled.
                if (decorator != null)
                {
                    if (decorator.Child != null && decorator.Child as ScrollViewer != null)
                    {
                        (decorator.Child as ScrollViewer).ScrollToTop();
                    }
                }
            }
        }
    }
}
