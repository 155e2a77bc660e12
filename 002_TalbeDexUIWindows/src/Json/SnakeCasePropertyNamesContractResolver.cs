/*
 * Json.NET resolver that writes property names in snake case, e.g. OrderId → order_id.
 */
using Newtonsoft.Json.Serialization;

namespace TalbeDex.UI.Windows.Json
{
    public class SnakeCasePropertyNamesContractResolver : DeliminatorSeparatedPropertyNamesContractResolver
    {
        public SnakeCasePropertyNamesContractResolver() : base('_') { }
    }

}
