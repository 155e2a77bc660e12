/*
 * Code-behind that passes its optional context, null unless a caller supplies one, unchanged to
 * GenericDialog and then builds the AwaitingAbortConfirmationDialog markup.
 */
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for AwaitingAbortConfirmationDialog.xaml
    /// </summary>
    public partial class AwaitingAbortConfirmationDialog : GenericDialog
    {
        public AwaitingAbortConfirmationDialog(object context = null) : base(context)
        {
            InitializeComponent();
        }
    }
}
