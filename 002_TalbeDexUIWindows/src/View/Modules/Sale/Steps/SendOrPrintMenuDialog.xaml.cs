/*
 * Code-behind for a sale-step dialog derived from GenericDialog. It passes an optional context
 * object to the base constructor and builds its XAML-defined content.
 */
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Messages;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls.Dialogs;
using System.Windows;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    public partial class SendOrPrintMenuDialog : GenericDialog
    {
        public SendOrPrintMenuDialog(object context = null) : base(context)
        {
            InitializeComponent();
        }
    }
}
