/*
 * Loads the RecurrenceDatesDialog markup after handing an optional context to GenericDialog, and
 * carries a MahApps MessageDialogResult value.
 */
using System.Windows.Controls;
using TalbeDex.UI.Windows.Handlers;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.ViewModel;
using MahApps.Metro.Controls.Dialogs;

namespace TalbeDex.UI.Windows.View.Modules.Sale.Steps
{
    /// <summary>
    /// Interaction logic for RecurrenceDatesDialog.xaml
    /// </summary>
    public partial class RecurrenceDatesDialog : GenericDialog
    {
        /// <summary>
        /// Public on both get and set, and not assigned anywhere in this class, so it holds the
        /// enum's default value until a caller sets it.
        /// </summary>
        public MessageDialogResult DialogResult { get; set; }
        public RecurrenceDatesDialog(object context = null) : base(context)
        {
            InitializeComponent();
        }
    }
}
