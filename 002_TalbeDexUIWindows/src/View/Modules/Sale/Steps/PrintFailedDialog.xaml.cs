/*
 * Code-behind that hands its optional context, null by default, to GenericDialog and builds the
 * PrintFailedDialog markup.
 */
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for PrintFailedDialog.xaml
    /// </summary>
    public partial class PrintFailedDialog : GenericDialog
    {
        public PrintFailedDialog(object context = null) : base(context)
        {
            InitializeComponent();
        }
    }
}
