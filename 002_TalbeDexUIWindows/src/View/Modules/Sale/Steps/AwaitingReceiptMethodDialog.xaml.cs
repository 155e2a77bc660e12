/*
 * GenericDialog subclass whose constructor forwards the optional context to the base and then
 * loads its XAML.
 */
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
	/// <summary>
	/// Interaction logic for AwaitingReceiptMethodDialog.xaml
	/// </summary>
    public partial class AwaitingReceiptMethodDialog : GenericDialog
    {
        public AwaitingReceiptMethodDialog(object context = null)
            : base(context)
		{
			this.InitializeComponent();
		}
    }
}
