using CommonServiceLocator;

using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using System.Windows.Controls;

namespace TalbeDex.UI.Windows.View.Modules.Sale
{

	/// <summary>
	/// Interação lógica para ApprovedPixSalePage.xam
	/// </summary>
	public partial class ApprovedPixSalePage
	{
		public ApprovedPixSalePage ()
		{
			InitializeComponent ();
			// The page works on the view model navigation shows, its DataContext; the analytics hit
			// is not awaited.
			AnalyticsLogger.SendAnalyticsViewHitAsync ("TransacaoPix_Aprovada");
		}
	}

}
