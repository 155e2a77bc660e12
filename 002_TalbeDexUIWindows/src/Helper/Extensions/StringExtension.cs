using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace TalbeDex.UI.Windows.Helper.Extensions
{
    /// <summary>
    /// Clean-up of typed and received text. Each method gives null back for null.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// Drops every whitespace character, e.g. "4111 1111" gives "41111111".
        /// </summary>
        public static string RemoveAllSpaces(this string value)
        {
            return value == null ? null : Regex.Replace(value, @"\s", string.Empty);
        }

        /// <summary>
        /// Collapses each run of spaces into one space, e.g. "Ana  Maria" gives "Ana Maria".
        /// </summary>
        public static string RemoveMultipleSpaces(this string value)
        {
            return value == null ? null : Regex.Replace(value, @" {2,}", " ");
        }

        /// <summary>
        /// Keeps letters, digits, whitespace and common punctuation of gateway text; control
        /// characters and other symbols are dropped.
        /// </summary>
        public static string RemoveSpecialChars(this string value)
        {
            return value == null ? null : Regex.Replace(value, @"[^\p{L}\p{N}\s.,:;!?%()/-]", string.Empty);
        }

        /// <summary>
        /// Replaces accented letters by their base letters, e.g. "São João" gives "Sao Joao".
        /// </summary>
        public static string RemoveDiacritics(this string value)
        {
            if (value == null)
                return null;

            var builder = new StringBuilder();
            foreach (char c in value.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    builder.Append(c);
            }

            return builder.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
