/*
 * After its XAML loads, the page resolves ApprovedPixSaleVM from the service locator and discards
 * it. It then sends an analytics hit for the approved Pix transaction screen.
 */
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
			_ = ServiceLocator.Current.GetInstance<ApprovedPixSaleVM> ();
			AnalyticsLogger.SendAnalyticsViewHitAsync ("TransacaoPix_Aprovada");
		}
	}

}
