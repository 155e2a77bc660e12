// Stand-in for System.Web.Script.Serialization.JavaScriptSerializer (System.Web.Extensions):
// reads JSON into a typed object with Newtonsoft.Json, property names matched case-insensitively.
using System;
using Newtonsoft.Json;

namespace System.Web.Script.Serialization
{
    public class JavaScriptSerializer
    {
        /// <summary>
        /// Throws ArgumentNullException for null input, ArgumentException for text that is not JSON,
        /// and InvalidOperationException for JSON that does not fit T.
        /// </summary>
        public T Deserialize<T>(string input)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }
            try
            {
                // Newtonsoft.Json falls back to a case-insensitive match of member names.
                return JsonConvert.DeserializeObject<T>(input);
            }
            catch (JsonReaderException e)
            {
                throw new ArgumentException("Invalid JSON primitive: " + e.Message, nameof(input), e);
            }
            catch (JsonException e)
            {
                throw new InvalidOperationException("Cannot convert the JSON to " + typeof(T).FullName + ": " + e.Message, e);
            }
        }
    }
}
