using log4net;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Printing;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Xps.Packaging;

namespace TalbeDex.UI.Windows.Helper.Printer
{
    /// <summary>
    /// Prints receipts with the user's printer settings. Failures are logged and reported as
    /// false; nothing is thrown to the caller.
    /// </summary>
    public class PrintHelper : IPrintHelper
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IPropertiesHelper _propertiesHelper;

        public PrintHelper(IPropertiesHelper propertiesHelper)
        {
            _propertiesHelper = propertiesHelper;
        }

        /// <summary>
        /// The direct printer when IsDirectPrint is set, otherwise the standard one.
        /// </summary>
        public IPrinter GetPrinter(PrinterSettings settings)
        {
            if (settings.IsDirectPrint)
                return new DirectPrinter(settings.DirectPrinterSettings);

            return new StandardPrinter(settings.StandardPrinterSettings);
        }

        /// <summary>
        /// Without settings the stored ones are used. False when the user cancels the print dialog
        /// or printing fails.
        /// </summary>
        public bool Print(string docName, string doc, PrinterSettings settings = null)
        {
            settings = settings ?? _propertiesHelper.PrinterSettings;
            try
            {
                var printDlg = GetPrintDialog(settings.PrinterName);
                if (printDlg == null)
                    return false;

                GetPrinter(settings).Print(docName, doc, printDlg);
                return true;
            }
            catch (Exception e)
            {
                log.Error("Falha ao imprimir " + docName, e);
                return false;
            }
        }

        public bool PrintXPSDocument(string filePath)
        {
            try
            {
                var printDlg = GetPrintDialog(_propertiesHelper.PrinterSettings.PrinterName);
                if (printDlg == null)
                    return false;

                using (var xpsDocument = new XpsDocument(filePath, FileAccess.Read))
                {
                    printDlg.PrintDocument(xpsDocument.GetFixedDocumentSequence().DocumentPaginator, Path.GetFileName(filePath));
                }
                return true;
            }
            catch (Exception e)
            {
                log.Error("Falha ao imprimir " + filePath, e);
                return false;
            }
        }

        /// <summary>
        /// Hands the file to the shell's print verb, i.e. to the PDF reader the user has installed,
        /// which prints it on the default printer.
        /// </summary>
        public bool PrintPdfDocument(string filePath)
        {
            try
            {
                Process.Start(new ProcessStartInfo(filePath)
                {
                    Verb = "print",
                    UseShellExecute = true,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden
                });
                return true;
            }
            catch (Exception e)
            {
                log.Error("Falha ao imprimir " + filePath, e);
                return false;
            }
        }

        /// <summary>
        /// With a printer name, a dialog set to that printer; with none, or when that printer is no
        /// longer installed, the user is asked, and null comes back if the dialog is cancelled.
        /// </summary>
        private static PrintDialog GetPrintDialog(string printerName)
        {
            var printDlg = new PrintDialog();

            if (!string.IsNullOrEmpty(printerName))
            {
                var printQueue = new LocalPrintServer()
                    .GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections })
                    .FirstOrDefault(queue => queue.FullName == printerName || queue.Name == printerName);

                if (printQueue != null)
                {
                    printDlg.PrintQueue = printQueue;
                    return printDlg;
                }

                log.Warn("Impressora não encontrada: " + printerName);
            }

            return printDlg.ShowDialog() == true ? printDlg : null;
        }
    }
}
