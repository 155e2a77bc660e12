using System.Windows.Controls;

namespace TalbeDex.UI.Windows.View.Controls.FiltersPanel
{
    /// <summary>
    /// Interaction logic for FiltersPanel.xaml
    /// </summary>
    public partial class FiltersPanel : UserControl
    {
        /// <summary>
        /// The filters bind to the hosting page's view model; the panel picks the set of filters
        /// that view model reads by its type.
        /// </summary>
        public FiltersPanel()
        {
            InitializeComponent();
        }
    }
}
