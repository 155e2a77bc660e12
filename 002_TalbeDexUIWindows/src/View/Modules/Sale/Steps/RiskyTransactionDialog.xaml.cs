/*
 * Builds the RiskyTransactionDialog markup and exposes uiDocument through IFocusable, so the
 * FocusOnLayoutUpdateHandler attached to LayoutUpdated can reach that element.
 */
using System.Windows;
using TalbeDex.UI.Windows.Handlers;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Interfaces;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for RiskyTransactionDialog.xaml
    /// </summary>
    public partial class RiskyTransactionDialog : GenericDialog, IFocusable
    {
        public RiskyTransactionDialog(object context = null) : base(context)
        {
            InitializeComponent();

            // Placed after InitializeComponent so that uiDocument is already assigned whenever the
            // handler reads FocusElement.
            this.LayoutUpdated += new FocusOnLayoutUpdateHandler(this).OnLayoutUpdate;
        }

        public UIElement FocusElement => uiDocument;
    }
}
