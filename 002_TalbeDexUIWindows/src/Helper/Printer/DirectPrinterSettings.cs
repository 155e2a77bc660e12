using TalbeDex.UI.Windows.Helper.Enums;

namespace TalbeDex.UI.Windows.Helper.Printer
{
    /// <summary>
    /// Settings of direct printing to a receipt printer.
    /// </summary>
    public class DirectPrinterSettings
    {
        public DirectPrinterSettings()
        {
            EndingLines = 5;
            FontSize = DirectPrinterFontSizeEnum.Normal;
            IsBold = false;
        }

        /// <summary>
        /// Empty lines fed after the text, so the end of the receipt clears the cutter.
        /// </summary>
        public int EndingLines { get; set; }

        public DirectPrinterFontSizeEnum FontSize { get; set; }

        public bool IsBold { get; set; }
    }
}
