/*
 * Code-behind for a dialog derived from GenericDialog. It passes an optional context object to the
 * base constructor, builds its XAML content and reports an analytics view hit.
 */
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Services;
using MahApps.Metro.Controls.Dialogs;
using CommonServiceLocator;
using System.Windows;

namespace TalbeDex.UI.Windows.View.Modules.Main
{
    public partial class CloseOrMinimizeDialog : TalbeDex.UI.Windows.Helper.GenericDialog
    {
        public CloseOrMinimizeDialog(object context = null) : base(context)
        {
            InitializeComponent();
            AnalyticsLogger.SendAnalyticsViewHitAsync("Dialog_Fechar_App");
        }
    }
}
