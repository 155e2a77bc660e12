/*
 * Code-behind that gives its optional context, null when omitted, to GenericDialog and then builds
 * the AwaitingPrintConfirmationDialog visual tree from markup.
 */
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for AwaitingPrintConfirmation.xaml
    /// </summary>
    public partial class AwaitingPrintConfirmationDialog : GenericDialog
    {
        public AwaitingPrintConfirmationDialog(object context = null) : base(context)
        {
            InitializeComponent();
        }
    }
}
