/*
 * Code-behind that hands an optional context, null unless one is given, straight to GenericDialog
 * and then loads the ConnectingDialog markup.
 */
using System.CodeDom.Compiler;
using System.Windows;
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for ConnectingDialog.xaml
    /// </summary>
    public partial class ConnectingDialog : GenericDialog
    {
        public ConnectingDialog(object context = null) : base(context)
        {
            InitializeComponent();
        }

    }
}
