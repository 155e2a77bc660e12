/*
 * Code-behind that forwards its optional context, null by default, to GenericDialog and then
 * builds the InsertCardDialog markup.
 */
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for InsertCardDialog.xaml
    /// </summary>
    public partial class InsertCardDialog : GenericDialog
    {
        public InsertCardDialog(object context = null) : base(context)
        {
            InitializeComponent();
        }
    }
}
