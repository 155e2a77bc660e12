// Stands in for the back end's request plumbing: reads the program's query-string format
// (parent.property, list[i].field, True/False), checks the session token that travels as
// credentials.token, and answers JSON, with {"error":"KEY"} on failure.
using System.Globalization;
using System.Text.Json.Nodes;

namespace TalbeDexApi
{
    public static class Http
    {
        public static readonly string[] Verbs = { "GET", "POST" };

        public static string Query(HttpContext context, string key)
        {
            var values = context.Request.Query[key];
            return values.Count == 0 ? null : values[0];
        }

        public static decimal ParseDecimal(string text) =>
            decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var number) ? number : 0m;

        public static int ParseInt(string text) => int.TryParse(text, out var number) ? number : 0;

        public static bool ParseBool(string text) => string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);

        /// <summary>The items of an indexed list: prefix[0].field=…, prefix[1].field=… (or prefix[0]=… as field "").</summary>
        public static List<Dictionary<string, string>> Items(HttpContext context, string prefix)
        {
            var items = new SortedDictionary<int, Dictionary<string, string>>();
            foreach (var parameter in context.Request.Query)
            {
                if (!parameter.Key.StartsWith(prefix + "[", StringComparison.OrdinalIgnoreCase))
                    continue;
                int close = parameter.Key.IndexOf(']', prefix.Length);
                if (close < 0 || !int.TryParse(parameter.Key.Substring(prefix.Length + 1, close - prefix.Length - 1), out int index))
                    continue;
                string field = parameter.Key.Substring(close + 1).TrimStart('.');
                if (!items.TryGetValue(index, out var item))
                    items[index] = item = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                item[field] = parameter.Value[0];
            }
            return items.Values.ToList();
        }

        /// <summary>Dates as the program sends them (dd/MM/yyyy HH:mm:ss, or the machine's culture).</summary>
        public static DateTime? Date(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            if (DateTime.TryParseExact(text.Trim(), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                return date;
            if (DateTime.TryParse(text, CultureInfo.GetCultureInfo("pt-BR"), DateTimeStyles.None, out date))
                return date;
            return null;
        }

        /// <summary>A search period "start;end"; null when absent.</summary>
        public static (DateTime Start, DateTime End)? Period(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            var parts = text.Split(';');
            var start = Date(parts[0]) ?? DateTime.MinValue;
            var end = parts.Length > 1 ? Date(parts[1]) ?? DateTime.MaxValue : DateTime.MaxValue;
            return (start, end);
        }

        public static string IsoDate(DateTime date) => date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

        public static string BrazilianDate(DateTime date) => date.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);

        public static string Money(decimal value) => value.ToString("0.00", CultureInfo.InvariantCulture);

        public static IResult Ok(object answer) => Results.Json(answer, Store.Json);

        public static IResult Done() => Ok(new JsonObject { ["Success"] = "true" });

        public static IResult Error(string key, int status = 400) =>
            Results.Json(new JsonObject { ["success"] = "false", ["error"] = key }, Store.Json, statusCode: status);

        public static IResult NotFound(string key = "MESSAGE_NOT_FOUND") => Error(key, 404);

        /// <summary>A back-end route: checks credentials.token, then runs the handler under the store's lock.</summary>
        public static void Api(WebApplication app, Store store, string path, Func<HttpContext, Session, IResult> handler)
        {
            app.MapMethods(path, Verbs, (HttpContext context) =>
            {
                lock (store.Lock)
                {
                    var session = store.FindSession(Query(context, "credentials.token"));
                    if (session == null)
                        return Error("LOGGED_USER_NOT_FOUND", 401);
                    return handler(context, session);
                }
            });
        }

        /// <summary>Sorts and pages a list the way the program's lists ask (sort key, ASC/DESC, start, limit).</summary>
        public static List<T> Page<T>(HttpContext context, IEnumerable<T> rows, Func<string, Func<T, object>> sortKey, string directionKey = "direction")
        {
            var key = sortKey(Query(context, "sort") ?? "date");
            var sorted = string.Equals(Query(context, directionKey), "ASC", StringComparison.OrdinalIgnoreCase)
                ? rows.OrderBy(key) : rows.OrderByDescending(key);
            int start = ParseInt(Query(context, "start"));
            int limit = Query(context, "limit") == null ? int.MaxValue : ParseInt(Query(context, "limit"));
            return sorted.Skip(start).Take(limit).ToList();
        }
    }
}
