/*
 * Code-behind that only forwards an optional context, null by default, to GenericDialog and loads
 * the AwaitingPasswordDialog markup.
 */
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for AwaitingPasswordDialog.xaml
    /// </summary>
    public partial class AwaitingPasswordDialog : GenericDialog
    {
        public AwaitingPasswordDialog(object context = null) : base(context)
        {
            InitializeComponent();
        }
    }
}
