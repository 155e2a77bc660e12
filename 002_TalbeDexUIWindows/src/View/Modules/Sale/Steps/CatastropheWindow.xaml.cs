/*
 * Dialog defined entirely by its XAML and GenericDialog. The constructor gives the base the
 * optional context, null when omitted, and then loads the markup.
 */
using System.Windows;

using TalbeDex.UI.Windows.Handlers;
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
	/// <summary>
	/// Interaction logic for CatastropheWindow.xaml
	/// </summary>
    public partial class CatastropheWindow : GenericDialog
    {
        public CatastropheWindow(object context = null)
            : base(context)
		{
			this.InitializeComponent();
        }
    }
}
