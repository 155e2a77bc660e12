/*
 * Thin GenericDialog subclass with no logic of its own. Its constructor hands the optional
 * context, which defaults to null, to the base class before InitializeComponent builds the XAML.
 */
using System.Windows.Controls;
using System.Windows.Threading;

using TalbeDex.UI.Windows.Handlers;
using TalbeDex.UI.Windows.Helper;

using log4net;

using GalaSoft.MvvmLight.Messaging;

using CommonServiceLocator;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
	/// <summary>
	/// Interaction logic for AwaitingConfirmationDialog.xaml
	/// </summary>
    public partial class AwaitingConfirmationDialog : GenericDialog
    {
        public AwaitingConfirmationDialog(object context = null)
            : base(context)
		{
			this.InitializeComponent();
		}
	}
}
