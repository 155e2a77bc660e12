/*
 * Builds the AwaitingLastFourDialog markup and names uiLastFour as its IFocusable element, which
 * the FocusOnLayoutUpdateHandler subscribed here reads when layout updates occur.
 */
using System.Windows;
using System.Windows.Controls;
using TalbeDex.UI.Windows.Handlers;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Interfaces;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for AwaitingLastFourDialog.xaml
    /// </summary>
    public partial class AwaitingLastFourDialog : GenericDialog, IFocusable
    {
        public AwaitingLastFourDialog(object context = null) : base(context)
        {
            InitializeComponent();

            // Subscribed only after InitializeComponent, so that FocusElement returns the assigned
            // uiLastFour element rather than null.
            LayoutUpdated += new FocusOnLayoutUpdateHandler(this).OnLayoutUpdate;
        }

        public UIElement FocusElement => uiLastFour;

    }
}
