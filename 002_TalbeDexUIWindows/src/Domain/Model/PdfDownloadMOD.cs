/*
 * Result of a PDF download: where the file was written and whether it succeeded.
 */
using System;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public class PdfDownloadMOD
    {
        public string FilePath { get; set; }
        public Boolean Success { get; set; }
    }
}
