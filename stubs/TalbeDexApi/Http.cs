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

        public static string Q(HttpContext c, string key)
        {
            var v = c.Request.Query[key];
            return v.Count == 0 ? null : v[0];
        }

        public static decimal Dec(string s) =>
            decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var d) ? d : 0m;

        public static int Int(string s) => int.TryParse(s, out var i) ? i : 0;

        public static bool Bool(string s) => string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);

        /// <summary>The items of an indexed list: prefix[0].field=…, prefix[1].field=… (or prefix[0]=… as field "").</summary>
        public static List<Dictionary<string, string>> Items(HttpContext c, string prefix)
        {
            var items = new SortedDictionary<int, Dictionary<string, string>>();
            foreach (var kv in c.Request.Query)
            {
                if (!kv.Key.StartsWith(prefix + "[", StringComparison.OrdinalIgnoreCase)) continue;
                int close = kv.Key.IndexOf(']', prefix.Length);
                if (close < 0 || !int.TryParse(kv.Key.Substring(prefix.Length + 1, close - prefix.Length - 1), out int i)) continue;
                string field = kv.Key.Substring(close + 1).TrimStart('.');
                if (!items.TryGetValue(i, out var item)) items[i] = item = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                item[field] = kv.Value[0];
            }
            return items.Values.ToList();
        }

        /// <summary>Dates as the program sends them (dd/MM/yyyy HH:mm:ss, or the machine's culture).</summary>
        public static DateTime? Date(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return null;
            if (DateTime.TryParseExact(s.Trim(), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) return d;
            if (DateTime.TryParse(s, CultureInfo.GetCultureInfo("pt-BR"), DateTimeStyles.None, out d)) return d;
            return null;
        }

        /// <summary>A search period "start;end"; null when absent.</summary>
        public static (DateTime Start, DateTime End)? Period(string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            var parts = s.Split(';');
            var start = Date(parts[0]) ?? DateTime.MinValue;
            var end = parts.Length > 1 ? Date(parts[1]) ?? DateTime.MaxValue : DateTime.MaxValue;
            return (start, end);
        }

        public static string Iso(DateTime d) => d.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

        public static string Br(DateTime d) => d.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);

        public static string Money(decimal d) => d.ToString("0.00", CultureInfo.InvariantCulture);

        public static IResult Ok(object o) => Results.Json(o, Store.Json);

        public static IResult Done() => Ok(new JsonObject { ["Success"] = "true" });

        public static IResult Error(string key, int status = 400) =>
            Results.Json(new JsonObject { ["success"] = "false", ["error"] = key }, Store.Json, statusCode: status);

        public static IResult NotFound(string key = "MESSAGE_NOT_FOUND") => Error(key, 404);

        /// <summary>A back-end route: checks credentials.token, then runs the handler under the store's lock.</summary>
        public static void Api(WebApplication app, Store store, string path, Func<HttpContext, Session, IResult> handler)
        {
            app.MapMethods(path, Verbs, (HttpContext c) =>
            {
                lock (store.Lock)
                {
                    var session = store.FindSession(Q(c, "credentials.token"));
                    if (session == null) return Error("LOGGED_USER_NOT_FOUND", 401);
                    return handler(c, session);
                }
            });
        }

        /// <summary>Sorts and pages a list the way the program's lists ask (sort key, ASC/DESC, start, limit).</summary>
        public static List<T> Page<T>(HttpContext c, IEnumerable<T> rows, Func<string, Func<T, object>> sortKey, string directionKey = "direction")
        {
            var key = sortKey(Q(c, "sort") ?? "date");
            var sorted = string.Equals(Q(c, directionKey), "ASC", StringComparison.OrdinalIgnoreCase)
                ? rows.OrderBy(key) : rows.OrderByDescending(key);
            int start = Int(Q(c, "start"));
            int limit = Q(c, "limit") == null ? int.MaxValue : Int(Q(c, "limit"));
            return sorted.Skip(start).Take(limit).ToList();
        }
    }
}
