/*
 * GenericDialog subclass that only forwards the optional context to the base and then loads its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
	/// <summary>
	/// Interaction logic for RevenueDialog.xaml
	/// </summary>
    public partial class RevenueDialog : GenericDialog
    {
        public RevenueDialog(object context = null)
            : base(context)
		{
			this.InitializeComponent();
		}
    }
}
