/*
 * Dialog built on GenericDialog that passes its optional context to the base, loads its XAML, and
 * then sends one analytics view hit per construction.
 */
using System.Windows;
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale
{
	/// <summary>
	/// Interaction logic for ToReceiveDialog.xaml
	/// </summary>
    public partial class ToReceiveDialog : GenericDialog
    {
        public ToReceiveDialog(object context = null)
            : base(context)
		{
			this.InitializeComponent();
            AnalyticsLogger.SendAnalyticsViewHitAsync("Dialog_A_Receber");
		}
    }
}
