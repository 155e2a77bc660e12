/*
 * Renames JSON properties for Json.NET. It splits each name before every upper-case letter,
 * lower-cases all characters and joins the pieces with a separator that a subclass passes in.
 */
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using System.Text;

namespace TalbeDex.UI.Windows.Json
{
    public class DeliminatorSeparatedPropertyNamesContractResolver : DefaultContractResolver
    {
        private readonly string _separator;

        protected DeliminatorSeparatedPropertyNamesContractResolver(char separator)
        {
            _separator = separator.ToString();
        }

        protected override string ResolvePropertyName(string propertyName)
        {
            List<string> words = new List<string>();

            StringBuilder word = new StringBuilder();
            foreach (char c in propertyName)
            {
                // Each capital starts a new word, so UserID becomes user_i_d with '_'. A leading
                // capital adds no empty word.
                if (char.IsUpper(c) && word.Length > 0)
                {
                    words.Add(word.ToString());
                    word.Clear();
                }

                word.Append(char.ToLower(c));
            }

            if (word.Length > 0)
            {
                words.Add(word.ToString());
            }

            return string.Join(_separator, words.ToArray());
        }
    }

}
