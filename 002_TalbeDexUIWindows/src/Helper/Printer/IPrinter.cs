/*
 * Prints a named text document through a WPF PrintDialog supplied by the caller.
 */
using System.Windows.Controls;

namespace TalbeDex.UI.Windows.Helper.Printer
{
    public interface IPrinter
    {
        void Print(string docName, string doc, PrintDialog printDlg);
    }
}
