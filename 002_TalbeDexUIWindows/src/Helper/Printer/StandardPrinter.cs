/*
 * Prints receipt text laid out on a page. The text becomes one margin-free paragraph of Courier
 * New runs joined by LineBreaks, so each source line stays its own line. Size, weight and padding
 * come from StandardPrinterSettings. The dialog passed in must already have its print queue
 * chosen, because its printable area sets the page size.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace TalbeDex.UI.Windows.Helper.Printer
{
    /// <summary>
    /// Lays the text out on a page, line by line in a fixed-width font, and prints it through the
    /// print dialog.
    /// </summary>
    public class StandardPrinter : IPrinter
    {
        private readonly StandardPrinterSettings _settings;

        public StandardPrinter(StandardPrinterSettings settings)
        {
            _settings = settings;
        }

        public void Print(string docName, string doc, PrintDialog printDlg)
        {
            var paragraph = new Paragraph { Margin = new Thickness(0) };
            // Lines split on CRLF or LF. A null doc prints one empty line, and a lone CR stays in
            // the text.
            var lines = Regex.Split(doc ?? string.Empty, "\r\n|\n");
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                    paragraph.Inlines.Add(new LineBreak());
                paragraph.Inlines.Add(new Run(lines[i]));
            }

            // The points-to-DIP factor turns the default 8 points into 8 × 96 / 72 ≈ 10.67. A
            // column as wide as the page keeps the text in a single column.
            var document = new FlowDocument(paragraph)
            {
                FontFamily = new FontFamily("Courier New"),
                // Points to device-independent pixels.
                FontSize = _settings.FontSize * 96.0 / 72.0,
                FontWeight = _settings.IsBold ? FontWeights.Bold : FontWeights.Normal,
                PagePadding = new Thickness(_settings.LeftMargin, _settings.TopMargin, 0, 0),
                PageWidth = printDlg.PrintableAreaWidth,
                PageHeight = printDlg.PrintableAreaHeight,
                ColumnWidth = printDlg.PrintableAreaWidth
            };

            printDlg.PrintDocument(((IDocumentPaginatorSource)document).DocumentPaginator, docName);
        }
    }
}
