// Stands in for the Graylog GELF HTTP input (POST /gelf, as LogREP.SendGelfAsync sends), the
// analytics collector (/debug/collect), and the merchant portal's side of things that the program
// only reads: creating a remote sale (which queues its SQS message), activating Pix, asking for the
// terminal's log, ending every session; plus read-only views of the outbox and the logs received.
using System.Globalization;
using System.Text;
using System.Text.Json.Nodes;
using static TalbeDexApi.Http;

namespace TalbeDexApi
{
    public static class SinkRoutes
    {
        public static void Map(WebApplication app, Store store)
        {
            app.MapPost("/gelf", async (HttpContext c) =>
            {
                string text = await new StreamReader(c.Request.Body, Encoding.UTF8).ReadToEndAsync();
                var gelf = JsonNode.Parse(text)?.AsObject();
                if (gelf == null || gelf["short_message"] == null && gelf["message"] == null) return Results.BadRequest();
                lock (store.Lock) store.Logs.Add(new JsonObject { ["Kind"] = "gelf", ["Message"] = gelf });
                return Results.Text("{}", "application/json", null, 202);
            });

            app.MapMethods("/debug/collect", Verbs, (HttpContext c) =>
            {
                lock (store.Lock) store.Logs.Add(new JsonObject { ["Kind"] = "analytics", ["Query"] = c.Request.QueryString.Value });
                return Results.Text("{}", "application/json");
            });

            // Creates a remote sale for this terminal and queues its message (query or form fields:
            // value, installmentsNumber, paymentBrand, clientName, clientDocument, clientEmail,
            // clientPhone, installmentsCanChange, senderEmail, message).
            app.MapMethods("/admin/remoteTransaction", Verbs, async (HttpContext c) =>
            {
                var f = c.Request.HasFormContentType ? await c.Request.ReadFormAsync() : null;
                string V(string k) => Q(c, k) ?? (f != null && f.ContainsKey(k) ? f[k][0] : null);
                lock (store.Lock)
                {
                    var r = new RemoteTransaction
                    {
                        Id = Guid.NewGuid().ToString("N").Substring(0, 12),
                        Date = DateTime.Now,
                        Value = Dec(V("value")),
                        InstallmentsNumber = Int(V("installmentsNumber")),
                        InstallmentsCanChange = Bool(V("installmentsCanChange")),
                        PaymentBrand = V("paymentBrand") ?? "VISA_CREDITO",
                        ClientName = V("clientName"),
                        ClientDocument = V("clientDocument"),
                        ClientEmail = V("clientEmail"),
                        ClientPhone = V("clientPhone"),
                        SenderEmail = V("senderEmail") ?? (string)store.User["UserName"]
                    };
                    store.RemoteTransactions.Add(r);
                    store.Enqueue(store.QueueId, V("message") ?? $"Remote sale of {Money(r.Value)} for {r.ClientName}", new Dictionary<string, string>
                    {
                        ["TerminalId"] = store.TerminalId,
                        ["RemoteTransactionId"] = r.Id,
                        ["SenderEmail"] = r.SenderEmail,
                        ["SenderTerminalId"] = V("senderTerminalId") ?? store.TerminalId
                    });
                    return Ok(BackendRoutes.RemoteJson(r));
                }
            });

            app.MapMethods("/admin/pix/activate", Verbs, () => { lock (store.Lock) store.PixActivated = true; return Done(); });
            app.MapMethods("/admin/requestLog", Verbs, () => { lock (store.Lock) store.LogRequested = true; return Done(); });
            app.MapMethods("/admin/expireSessions", Verbs, () =>
            {
                lock (store.Lock) foreach (var s in store.Sessions.Values) s.Expires = DateTime.Now.AddSeconds(-1);
                return Done();
            });
            app.MapGet("/admin/outbox", () => { lock (store.Lock) return Ok(new JsonArray(store.Outbox.Select(o => o.DeepClone()).ToArray())); });
            app.MapGet("/admin/logs", () => { lock (store.Lock) return Ok(new JsonArray(store.Logs.Select(o => o.DeepClone()).ToArray())); });
        }
    }
}
