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
            app.MapPost("/gelf", async (HttpContext context) =>
            {
                string text = await new StreamReader(context.Request.Body, Encoding.UTF8).ReadToEndAsync();
                var gelf = JsonNode.Parse(text)?.AsObject();
                if (gelf == null || gelf["short_message"] == null && gelf["message"] == null)
                    return Results.BadRequest();
                lock (store.Lock)
                {
                    store.Logs.Add(new JsonObject { ["Kind"] = "gelf", ["Message"] = gelf });
                }
                return Results.Text("{}", "application/json", null, 202);
            });

            app.MapMethods("/debug/collect", Verbs, (HttpContext context) =>
            {
                lock (store.Lock)
                {
                    store.Logs.Add(new JsonObject { ["Kind"] = "analytics", ["Query"] = context.Request.QueryString.Value });
                }
                return Results.Text("{}", "application/json");
            });

            // Creates a remote sale for this terminal and queues its message (query or form fields:
            // value, installmentsNumber, paymentBrand, clientName, clientDocument, clientEmail,
            // clientPhone, installmentsCanChange, senderEmail, message).
            app.MapMethods("/admin/remoteTransaction", Verbs, async (HttpContext context) =>
            {
                var form = context.Request.HasFormContentType ? await context.Request.ReadFormAsync() : null;
                string Field(string key) => Query(context, key) ?? (form != null && form.ContainsKey(key) ? form[key][0] : null);
                lock (store.Lock)
                {
                    var remote = new RemoteTransaction
                    {
                        Id = Guid.NewGuid().ToString("N").Substring(0, 12),
                        Date = DateTime.Now,
                        Value = ParseDecimal(Field("value")),
                        InstallmentsNumber = ParseInt(Field("installmentsNumber")),
                        InstallmentsCanChange = ParseBool(Field("installmentsCanChange")),
                        PaymentBrand = Field("paymentBrand") ?? "VISA_CREDITO",
                        ClientName = Field("clientName"),
                        ClientDocument = Field("clientDocument"),
                        ClientEmail = Field("clientEmail"),
                        ClientPhone = Field("clientPhone"),
                        SenderEmail = Field("senderEmail") ?? (string)store.User["UserName"]
                    };
                    store.RemoteTransactions.Add(remote);
                    store.Enqueue(store.QueueId, Field("message") ?? $"Remote sale of {Money(remote.Value)} for {remote.ClientName}", new Dictionary<string, string>
                    {
                        ["TerminalId"] = store.TerminalId,
                        ["RemoteTransactionId"] = remote.Id,
                        ["SenderEmail"] = remote.SenderEmail,
                        ["SenderTerminalId"] = Field("senderTerminalId") ?? store.TerminalId
                    });
                    return Ok(BackendRoutes.RemoteJson(remote));
                }
            });

            app.MapMethods("/admin/pix/activate", Verbs, () =>
            {
                lock (store.Lock)
                {
                    store.PixActivated = true;
                }
                return Done();
            });
            app.MapMethods("/admin/requestLog", Verbs, () =>
            {
                lock (store.Lock)
                {
                    store.LogRequested = true;
                }
                return Done();
            });
            app.MapMethods("/admin/expireSessions", Verbs, () =>
            {
                lock (store.Lock)
                {
                    foreach (var session in store.Sessions.Values)
                        session.Expires = DateTime.Now.AddSeconds(-1);
                }
                return Done();
            });
            app.MapGet("/admin/outbox", () =>
            {
                lock (store.Lock)
                {
                    return Ok(new JsonArray(store.Outbox.Select(sent => sent.DeepClone()).ToArray()));
                }
            });
            app.MapGet("/admin/logs", () =>
            {
                lock (store.Lock)
                {
                    return Ok(new JsonArray(store.Logs.Select(log => log.DeepClone()).ToArray()));
                }
            });
        }
    }
}
