using System.Windows;

namespace TalbeDex.UI.Windows.Helper.Extensions
{
    public static class WindowExtension
    {
        /// <summary>
        /// Shows the dialog modal over its owner, centred on it, and returns its DialogResult.
        /// </summary>
        public static bool? ShowModalDialog(this Window owner, Window dialog)
        {
            dialog.Owner = owner;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            return dialog.ShowDialog();
        }
    }
}
