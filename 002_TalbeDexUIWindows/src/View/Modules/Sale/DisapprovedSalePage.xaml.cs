/*
 * Code-behind for the disapproved-sale page. Besides loading its XAML, it only sends one analytics
 * view hit each time a page is constructed.
 */
using System.Windows.Controls;

using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;

using log4net;

namespace TalbeDex.UI.Windows.View.Modules.Sale
{
    /// <summary>
    /// Interaction logic for DisapprovedSalePage.xaml
    /// </summary>
    public partial class DisapprovedSalePage : UserControl
    {
        public DisapprovedSalePage()
        {
            this.InitializeComponent();
            AnalyticsLogger.SendAnalyticsViewHitAsync("Transacao_Reprovada");
        }
    }
}
