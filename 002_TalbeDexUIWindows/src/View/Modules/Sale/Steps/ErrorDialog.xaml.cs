/*
 * Code-behind that passes an optional context, null by default, to GenericDialog and loads the
 * ErrorDialog markup.
 */
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for ErrorDialog.xaml
    /// </summary>
    public partial class ErrorDialog : GenericDialog
    {
        public ErrorDialog(object context = null) : base(context)
        {
            InitializeComponent();
        }
    }
}
