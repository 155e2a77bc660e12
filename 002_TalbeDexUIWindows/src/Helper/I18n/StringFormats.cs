namespace TalbeDex.UI.Windows.Helper.I18n
{
    /// <summary>
    /// Format strings for string.Format. The file name formats get no extension; DocumentHelper
    /// appends ".pdf".
    /// </summary>
    public static class StringFormats
    {
        /// <summary>
        /// {0} category name, {1} option description.
        /// </summary>
        public const string CategoryOptionFormat = "{0} - {1}";

        /// <summary>
        /// {0} client name; gives e.g. "Receipt_Ana".
        /// </summary>
        public const string EcommerceReceiptFormat = "Receipt_{0}";

        /// <summary>
        /// {0} client name.
        /// </summary>
        public const string RecurrenceContractFormat = "Contract_{0}";

        /// <summary>
        /// {0} transaction number; the name of the print document.
        /// </summary>
        public const string ReceiptNameFormat = "Receipt {0}";

        /// <summary>
        /// {0} translated error.
        /// </summary>
        public const string ReprintError = "Could not reprint the receipt: {0}";
    }
}
