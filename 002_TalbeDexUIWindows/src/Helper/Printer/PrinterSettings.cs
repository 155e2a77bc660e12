using TalbeDex.UI.Windows.Helper.Enums;

namespace TalbeDex.UI.Windows.Helper.Printer
{
    /// <summary>
    /// The user's printing preferences, kept by PropertiesHelper. A new instance holds the
    /// defaults, both sub-settings included.
    /// </summary>
    public class PrinterSettings
    {
        public PrinterSettings()
        {
            PrinterName = string.Empty;
            IsDirectPrint = false;
            ReceiptSendMethod = ReceiptSendMethodEnum.AlwaysAsk;
            DirectPrinterSettings = new DirectPrinterSettings();
            StandardPrinterSettings = new StandardPrinterSettings();
        }

        /// <summary>
        /// An empty name means the print dialog asks for the printer each time.
        /// </summary>
        public string PrinterName { get; set; }

        /// <summary>
        /// Sends the text straight to the printer instead of laying out a page.
        /// </summary>
        public bool IsDirectPrint { get; set; }

        public ReceiptSendMethodEnum ReceiptSendMethod { get; set; }

        public DirectPrinterSettings DirectPrinterSettings { get; set; }

        public StandardPrinterSettings StandardPrinterSettings { get; set; }
    }
}
