/*
 * Gets an IPrinter for given settings and prints either a named text document or an XPS or PDF
 * file by path, each print returning a bool.
 */
using TalbeDex.UI.Windows.Helper.Printer;
using System.Windows.Controls;

namespace TalbeDex.UI.Windows.Helper.Printer
{
    public interface IPrintHelper
    {
        IPrinter GetPrinter(PrinterSettings settings);

        bool Print(string docName, string doc, PrinterSettings settings = null);

        bool PrintXPSDocument(string filePath);

        bool PrintPdfDocument(string filePath);
    }
}
