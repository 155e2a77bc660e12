/*
 * Code-behind whose constructor passes an optional context, null when omitted, to GenericDialog
 * and then loads the OperationSuccessDialog markup.
 */
using System.CodeDom.Compiler;
using System.Windows;
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for OperationSuccessDialog.xaml
    /// </summary>
    public partial class OperationSuccessDialog : GenericDialog
    {
        public OperationSuccessDialog(object context = null) : base(context)
        {
            InitializeComponent();
        }
    }
}
