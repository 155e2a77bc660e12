/*
 * Code-behind whose only work is to hand an optional context, null by default, to GenericDialog
 * and then load the EmailOrSmsDialog markup.
 */
using System.CodeDom.Compiler;
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale
{
    /// <summary>
    /// Interaction logic for EmailOrSmsDialog.xaml
    /// </summary>
    public partial class EmailOrSmsDialog : GenericDialog
    {
        public EmailOrSmsDialog(object context = null) : base(context)
        {
            InitializeComponent();
        }
    }
}
