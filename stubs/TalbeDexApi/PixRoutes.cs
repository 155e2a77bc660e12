// Stands in for the Pix API (merchant configuration, Pix sale status and receipt, reached with the
// user's access token as a Bearer token), the merchant web page "/venda" where the customer pays a
// Pix sale, and the "loginToken" page that opens the merchant portal.
using System.Net;
using System.Text.Json.Nodes;
using static TalbeDexApi.Http;

namespace TalbeDexApi
{
    public static class PixRoutes
    {
        public static void Map(WebApplication app, Store store)
        {
            // #36 Merchant's Pix configuration; 404 while Pix is not activated.
            Pix(app, store, "/local/v2/pix/merchant-config", context =>
                store.PixActivated ? Ok(store.Config["pixMerchantConfig"]?.DeepClone() ?? DefaultConfig()) : NotFound("PLAN_NOT_FOUND"));

            // #37 A Pix sale opened through /venda; 404 until the page was opened.
            Pix(app, store, "/local/v2/pix/transaction", context =>
                store.PixSales.TryGetValue(Query(context, "transactionId") ?? "", out var sale) ? Ok(PixJson(store, sale)) : NotFound());

            // #38 Its receipt: a PDF as base64 text, found by the Pix sale's own id that #37 hands out.
            Pix(app, store, "/local/v2/pix/transaction-receipt", context =>
            {
                var sale = store.PixSales.Values.FirstOrDefault(pixSale => pixSale.Id == Query(context, "transactionId"));
                if (sale == null)
                    return NotFound();
                var pdf = Pdf.Make("Pix receipt", new[]
                {
                    (string)store.User["MerchantName"], "Pix sale " + sale.Id, "Date: " + BrazilianDate(sale.Date), "Value: " + Money(sale.Value / 100m),
                    "Client: " + sale.ClientName, "Document: " + sale.Document, "Status: " + sale.Status
                });
                return Results.Text(Convert.ToBase64String(pdf), "text/plain");
            });

            // The customer's page: records the Pix sale (status "new") and offers to pay or expire it.
            app.MapGet("/venda", (HttpContext context) =>
            {
                string id = Query(context, "uniqueId");
                if (string.IsNullOrEmpty(id))
                    return Results.BadRequest();
                lock (store.Lock)
                {
                    if (!store.PixSales.ContainsKey(id))
                        store.PixSales[id] = new PixSale
                        {
                            Id = id + "-" + store.NextNumber(), Status = "new", Value = ParseInt(Query(context, "value")),
                            ClientName = Query(context, "name"), Document = Query(context, "document"), Date = DateTime.Now
                        };
                    var sale = store.PixSales[id];
                    string query = "?uniqueId=" + WebUtility.UrlEncode(id);
                    return Html("Pix sale", $"<p>Value: {Money(sale.Value / 100m)}</p><p>Status: {sale.Status}</p>" +
                        $"<form method=\"post\" action=\"/venda/pay{query}\"><button>Pay</button></form>" +
                        $"<form method=\"post\" action=\"/venda/expire{query}\"><button>Let it expire</button></form>");
                }
            });
            app.MapMethods("/venda/pay", Verbs, (HttpContext context) => SetStatus(store, Query(context, "uniqueId"), "paid"));
            app.MapMethods("/venda/expire", Verbs, (HttpContext context) => SetStatus(store, Query(context, "uniqueId"), "expired"));

            // The merchant portal, opened with a token of getUserToken (or the catastrophe URL token).
            app.MapGet("/local/v2/loginToken", (HttpContext context) =>
            {
                string token = Query(context, "token");
                lock (store.Lock)
                {
                    bool valid = token != null && (store.Sessions.Values.Any(session => session.UserToken == token && session.Expires > DateTime.Now)
                        || token == (string)store.Config["planFees"]["CatastropheURL"]);
                    if (!valid)
                        return Html("Merchant portal", "<p>Invalid or expired token.</p>", 401);
                    return Html("Merchant portal", $"<p>Target: {WebUtility.HtmlEncode(Query(context, "url"))}</p>" +
                        "<form method=\"post\" action=\"/admin/pix/activate\"><button>Activate Pix</button></form>" +
                        "<form method=\"post\" action=\"/admin/remoteTransaction\">Value <input name=\"value\" value=\"100.00\"> " +
                        "Installments <input name=\"installmentsNumber\" value=\"1\"> Brand <input name=\"paymentBrand\" value=\"VISA_CREDITO\"> " +
                        "Client <input name=\"clientName\" value=\"Cliente Remoto\"> <button>Send remote sale</button></form>");
                }
            });
        }

        private static void Pix(WebApplication app, Store store, string path, Func<HttpContext, IResult> handler)
        {
            app.MapGet(path, (HttpContext context) =>
            {
                string auth = context.Request.Headers.Authorization.ToString();
                lock (store.Lock)
                {
                    if (!auth.StartsWith("Bearer ") || store.FindByAccessToken(auth.Substring(7)) == null)
                        return Error("LOGGED_USER_NOT_FOUND", 401);
                    return handler(context);
                }
            });
        }

        private static IResult SetStatus(Store store, string id, string status)
        {
            lock (store.Lock)
            {
                if (id == null || !store.PixSales.TryGetValue(id, out var sale))
                    return NotFound();
                sale.Status = status;
                if (status == "paid")
                {
                    // A paid Pix sale shows in the history like the other sales.
                    store.Transactions.Add(new Transaction
                    {
                        Number = sale.Id.Substring(sale.Id.LastIndexOf('-') + 1), Date = sale.Date, Status = 1, Product = "PIX", Type = "D",
                        Value = sale.Value / 100m, InterestValue = sale.Value / 100m, Installments = 1, PaymentBrand = "PIX",
                        ClientName = sale.ClientName, ClientDocument = sale.Document
                    });
                }
                return Html("Pix sale", $"<p>Status: {sale.Status}</p>");
            }
        }

        private static JsonObject PixJson(Store store, PixSale sale) => new JsonObject
        {
            ["Id"] = sale.Id,
            ["Status"] = sale.Status,
            ["BillName"] = (string)store.Setup["BillName"],
            ["ClientName"] = sale.ClientName,
            ["Value"] = sale.Value
        };

        private static JsonObject DefaultConfig() => new JsonObject
        {
            ["Id"] = "pix-config", ["CreatedBy"] = "portal", ["CreatedAt"] = IsoDate(DateTime.Now), ["UpdatedAt"] = IsoDate(DateTime.Now),
            ["Liquidation"] = "nextDay", ["PercentageFee"] = 1
        };

        public static IResult Html(string title, string body, int status = 200) =>
            Results.Content($"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{title}</title></head><body><h1>{title}</h1>{body}</body></html>",
                "text/html; charset=utf-8", null, status);
    }
}
