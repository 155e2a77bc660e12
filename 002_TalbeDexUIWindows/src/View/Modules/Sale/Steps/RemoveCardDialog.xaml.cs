/*
 * Code-behind that gives an optional context, null by default, to GenericDialog and then loads the
 * RemoveCardDialog markup.
 */
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for RemoveCardDialog.xaml
    /// </summary>
    public partial class RemoveCardDialog : GenericDialog
    {
        public RemoveCardDialog(object context = null) : base(context)
        {
            InitializeComponent();
        }
    }
}
