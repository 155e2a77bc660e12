/*
 * Prints text as raw ESC/POS bytes. Print builds one buffer from a reset command, a print mode
 * command, the ASCII text and some trailing line feeds, and SendRaw hands that buffer to the
 * Windows spooler as a single RAW document of one page. The settings set the mode byte and the
 * number of feeds; the print dialog only supplies the printer's queue name. Once the printer is
 * opened, its document and handle are closed in finally blocks even when a later call fails. Each
 * failing spooler call is reported as a Win32Exception carrying the last error.
 */
using TalbeDex.UI.Windows.Helper.Extensions;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Controls;

namespace TalbeDex.UI.Windows.Helper.Printer
{
    /// <summary>
    /// Sends the text as raw ESC/POS data to the printer chosen in the print dialog, through the
    /// Windows spooler. DirectPrinterFontSizeEnum values are the print mode bits of ESC !, bold
    /// adds bit 8.
    /// </summary>
    public class DirectPrinter : IPrinter
    {
        private const byte ESC = 0x1B;
        private const byte LF = 0x0A;

        private readonly DirectPrinterSettings _settings;

        public DirectPrinter(DirectPrinterSettings settings)
        {
            _settings = settings;
        }

        public void Print(string docName, string doc, PrintDialog printDlg)
        {
            // Example: a FontSize value of 16 with bold gives 16 | 8 = 24. Without bold, the value
            // is sent unchanged.
            var mode = (byte)((int)_settings.FontSize | (_settings.IsBold ? 8 : 0));
            // Accents are dropped: the printer's code page is unknown, plain ASCII prints anywhere.
            var text = Encoding.ASCII.GetBytes((doc ?? string.Empty).Replace("\r\n", "\n").RemoveDiacritics());

            // ESC @ resets the printer before ESC ! sets the mode, so modes left by an earlier job
            // don't carry over. A negative EndingLines counts as zero, because Enumerable.Repeat
            // throws on a negative count.
            var data = new byte[] { ESC, (byte)'@', ESC, (byte)'!', mode }
                .Concat(text)
                .Concat(Enumerable.Repeat(LF, Math.Max(_settings.EndingLines, 0)))
                .ToArray();

            SendRaw(printDlg.PrintQueue.FullName, docName, data);
        }

        private static void SendRaw(string printerName, string docName, byte[] data)
        {
            IntPtr printer;
            if (!OpenPrinter(printerName, out printer, IntPtr.Zero))
                throw new Win32Exception(Marshal.GetLastWin32Error());

            try
            {
                var docInfo = new DOC_INFO_1 { pDocName = docName, pDataType = "RAW" };
                if (!StartDocPrinter(printer, 1, docInfo))
                    throw new Win32Exception(Marshal.GetLastWin32Error());

                try
                {
                    int written;
                    // The short-circuit stops at the first call that fails and throws its last
                    // error, while EndDocPrinter still runs in the finally block.
                    if (!StartPagePrinter(printer) || !WritePrinter(printer, data, data.Length, out written) || !EndPagePrinter(printer))
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                finally
                {
                    EndDocPrinter(printer);
                }
            }
            finally
            {
                ClosePrinter(printer);
            }
        }

        /// <summary>
        /// The sequential Unicode layout matches the wide-character DOC_INFO_1 taken by the W entry
        /// points. pOutputFile is left null, so the output goes to the printer rather than to a
        /// file.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOC_INFO_1
        {
            public string pDocName;
            public string pOutputFile;
            public string pDataType;
        }

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In] DOC_INFO_1 pDocInfo);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);
    }
}
