/*
 * Dialog whose behavior lives in its XAML and in GenericDialog. The constructor passes the
 * optional context, null by default, to the base and then loads the markup.
 */
using System.Windows;

using log4net;

using TalbeDex.UI.Windows.Handlers;
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
	/// <summary>
	/// Interaction logic for AwaitingAbortOptionDialog.xaml
	/// </summary>
    public partial class AwaitingAbortOptionDialog : GenericDialog
    {
        public AwaitingAbortOptionDialog(object context = null)
            : base(context)
		{
			this.InitializeComponent();
		}
	}
}
