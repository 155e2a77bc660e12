/*
 * Dialog that reports the uiEmail element as its FocusElement through IFocusable. A
 * FocusOnLayoutUpdateHandler wrapping the dialog is attached to LayoutUpdated only after
 * InitializeComponent, because uiEmail exists only once the XAML has been loaded.
 */
using System.Windows;
using System.Windows.Controls;

using TalbeDex.UI.Windows.Handlers;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Interfaces;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
	/// <summary>
	/// Interaction logic for AwaitingEmailDialog.xaml
	/// </summary>
    public partial class AwaitingEmailDialog : GenericDialog, IFocusable
    {
        public AwaitingEmailDialog(object context = null)
            : base(context)
		{
			this.InitializeComponent ();

			this.LayoutUpdated += new FocusOnLayoutUpdateHandler (this).OnLayoutUpdate;

		}

        public System.Windows.UIElement FocusElement
        {
            get { return uiEmail; }
        }


    }
}
