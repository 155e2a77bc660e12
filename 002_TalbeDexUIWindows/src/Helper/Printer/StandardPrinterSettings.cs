namespace TalbeDex.UI.Windows.Helper.Printer
{
    /// <summary>
    /// Settings of the page laid out for a standard printer. The font size is in points, the
    /// margins in device-independent pixels (1/96 inch).
    /// </summary>
    public class StandardPrinterSettings
    {
        public StandardPrinterSettings()
        {
            FontSize = 8;
            IsBold = false;
            LeftMargin = 0;
            TopMargin = 0;
        }

        public int FontSize { get; set; }

        public bool IsBold { get; set; }

        public int LeftMargin { get; set; }

        public int TopMargin { get; set; }
    }
}
