// Stands in for the back end's PDF documents (contracts, receipts, split and revenue receipts):
// a minimal valid one-page PDF holding the record's text, one line per text line.
using System.Text;

namespace TalbeDexApi
{
    public static class Pdf
    {
        public static byte[] Make(string title, IEnumerable<string> lines)
        {
            var text = new StringBuilder("BT /F1 11 Tf 14 TL 40 800 Td ");
            foreach (var line in new[] { title, "" }.Concat(lines.SelectMany(entry => (entry ?? "").Split('\n'))))
                text.Append('(').Append(Escape(line.TrimEnd('\r'))).Append(") Tj T* ");
            text.Append("ET");
            string content = text.ToString();

            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>",
                "<< /Length " + Encoding.Latin1.GetByteCount(content) + " >>\nstream\n" + content + "\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = Encoding.Latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.Latin1.GetBytes(pdf.ToString());
        }

        private static string Escape(string text)
        {
            var escaped = new StringBuilder();
            foreach (char character in text)
            {
                if (character == '(' || character == ')' || character == '\\')
                    escaped.Append('\\').Append(character);
                else
                    escaped.Append(character < 256 ? character : '?');
            }
            return escaped.ToString();
        }
    }
}
