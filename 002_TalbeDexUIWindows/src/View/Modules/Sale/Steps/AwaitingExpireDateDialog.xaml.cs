/*
 * Loads the AwaitingExpireDateDialog markup and, through IFocusable, hands its uiExpirationDate
 * element to the FocusOnLayoutUpdateHandler that listens to this dialog's layout passes.
 */
using System.Windows;
using Xceed.Wpf.Toolkit;
using TalbeDex.UI.Windows.Handlers;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Interfaces;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for AwaitingExpireDateDialog.xaml
    /// </summary>
    public partial class AwaitingExpireDateDialog : GenericDialog, IFocusable
    {
        public AwaitingExpireDateDialog(object context = null) : base(context)
        {
            InitializeComponent();

            // The handler receives this dialog as its IFocusable, and one handler instance stays
            // subscribed for every later layout pass, not just the first.
            LayoutUpdated += new FocusOnLayoutUpdateHandler(this).OnLayoutUpdate;
        }

        public UIElement FocusElement => uiExpirationDate;
    }
}
