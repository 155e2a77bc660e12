namespace TalbeDex.UI.Windows.View.Modules.History
{
    using System.Windows.Controls;
    /// <summary>
    /// Interaction logic for DetailsPage.xaml
    /// </summary>
    public partial class DetailsPage : UserControl
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public DetailsPage()
        {
            // Loads the XAML before the analytics hit, so a failing hit cannot leave the page half
            // built.
            InitializeComponent();

            // Sends one view hit per page instance, not per display.
            Helper.AnalyticsLogger.SendAnalyticsViewHitAsync("Detalhes_Venda");
        }
    }
}
