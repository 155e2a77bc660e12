/*
 * Dialog with no code-behind logic. It passes its optional context, null by default, to
 * GenericDialog and then runs InitializeComponent.
 */
using System.Windows;

using TalbeDex.UI.Windows.Handlers;
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
	/// <summary>
	/// Interaction logic for GenerateReceiptDialog.xaml
	/// </summary>
    public partial class GenerateReceiptDialog : GenericDialog
    {
        public GenerateReceiptDialog(object context = null)
            : base(context)
		{
			this.InitializeComponent();
		}
	}
}
