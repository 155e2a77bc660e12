/*
 * Code-behind that passes an optional context, null unless supplied, to GenericDialog and then
 * loads the ProcessingDialog markup.
 */
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for ProcessingDialog.xaml
    /// </summary>
    public partial class ProcessingDialog : GenericDialog
    {
        public ProcessingDialog(object context = null) : base(context)
        {
            InitializeComponent();
        }
    }
}
