// Stands in for the program's back end ("local/v2/...", "local/revenue...", "local/revenueInstallment/"):
// sign-in, setup, plan fees, card sales (open, pre-approve, close, cancel), history and details,
// receipts by e-mail/SMS, remote sales, online sales and recurrences, PDFs, revenues and their
// installments, catalog, categories, suppliers, real-time info, queue credentials and log upload.
using System.Globalization;
using System.Text;
using System.Text.Json.Nodes;
using static TalbeDexApi.Http;

namespace TalbeDexApi
{
    public static class BackendRoutes
    {
        public static readonly string[] StatusNames =
        {
            "NONE", "APPROVED", "COMPLETE", "DISAPPROVED", "INCOMPLETE", "CANCELLED", "CANCEL_REQUESTED", "TO_BE_RECEIVED",
            "ABORTED", "PRE_APPROVED", "AUTHORIZED", "PENDING_APPROVAL", "PARTIALLY_CANCELLED", "ABORTED_BY_MERCHANT",
            "INVITATION_SENT", "AWAITING_REDIRECT", "BLOCKED", "CONTESTED_SALE", "BLOCKED_PENDENCY"
        };

        /// <summary>The merchant-facing status (history filter) of each status.</summary>
        private static readonly int[] MerchantStatus = { 0, 1, 2, 3, 4, 5, 6, 2, 4, 4, 4, 4, 12, 4, 14, 14, 16, 17, 16 };

        public static void Map(WebApplication app, Store store)
        {
            // #1 Sign-in (no credentials block).
            app.MapMethods("/local/v2/authenticate", Verbs, (HttpContext c) =>
            {
                lock (store.Lock)
                {
                    var user = store.User;
                    if (Q(c, "loginDTO.userName") != (string)user["UserName"] || Q(c, "loginDTO.password") != (string)user["Password"])
                        return Error("LOGIN_OR_PASSWORD_INVALID");
                    var s = store.NewSession();
                    s.PcName = Q(c, "loginDTO.pcName");
                    var settings = user.DeepClone().AsObject();
                    settings.Remove("Password");
                    settings["Token"] = s.Token;
                    settings["TerminalId"] = store.TerminalId;
                    return Ok(settings);
                }
            });

            // #2
            Api(app, store, "/local/v2/getSetupData", (c, s) =>
            {
                if (Bool(Q(c, "mustResetTlsToken")) || store.TlsToken == null)
                    store.TlsToken = Guid.NewGuid().ToString("N");
                var setup = store.Setup.DeepClone().AsObject();
                setup["TlsToken"] = store.TlsToken;
                return Ok(setup);
            });

            // #3, #4, #5
            Api(app, store, "/local/v2/getUserToken", (c, s) =>
            {
                s.UserToken = Guid.NewGuid().ToString("N");
                return Ok(new JsonObject { ["UserToken"] = s.UserToken });
            });
            Api(app, store, "/local/v2/user/session-tokens", (c, s) =>
            {
                s.AccessToken ??= Guid.NewGuid().ToString("N");
                return Ok(new JsonObject
                {
                    ["AccessToken"] = s.AccessToken,
                    ["IdToken"] = Guid.NewGuid().ToString("N"),
                    ["ExpirationDate"] = Iso(s.Expires)
                });
            });
            Api(app, store, "/local/v2/logout", (c, s) =>
            {
                store.Sessions.Remove(s.Token);
                return Done();
            });

            // #6 History: period, merchant status, category option and name; sorted and paged.
            Api(app, store, "/local/v2/getTransactionHistory", (c, s) =>
            {
                var period = Period(Q(c, "searchSalesDTO.date"));
                string status = Q(c, "searchSalesDTO.statusMerchant");
                string category = Q(c, "searchSalesDTO.transactionCategories");
                string name = Q(c, "searchSalesDTO.name");
                var rows = store.Transactions.Where(t =>
                    (period == null || (t.Date >= period.Value.Start && t.Date <= period.Value.End))
                    && (string.IsNullOrEmpty(status) || MerchantStatus[t.Status].ToString() == status)
                    && (string.IsNullOrEmpty(category) || t.CategoryOptionId == category)
                    && (string.IsNullOrEmpty(name) || (t.ClientName ?? "").Contains(name, StringComparison.OrdinalIgnoreCase)));
                var page = Page(c, rows, sort => sort == "name" ? t => t.ClientName ?? "" : sort == "value" ? t => t.Value : t => t.Date);
                return Ok(new JsonArray(page.Select(t => (JsonNode)TransactionJson(store, t)).ToArray()));
            });

            // #7 Plan fees for the value sent.
            Api(app, store, "/local/v2/getPlanFees", (c, s) => Ok(Fees.PlanFees(store, Dec(Q(c, "saleValue")))));

            // #8 Opens a card-present sale.
            Api(app, store, "/local/v2/openTransaction", (c, s) =>
            {
                const string p = "newTransaction.";
                var brand = store.Brand(Q(c, p + "paymentBrandDescription"));
                decimal value = Dec(Q(c, p + "value"));
                int installments = Math.Max(1, Int(Q(c, p + "installments")));
                if (brand == null || value <= 0) return Error("INVALID_TRANSACTION_DATA");
                var t = new Transaction
                {
                    Number = store.NextNumber(),
                    Date = DateTime.Now,
                    Status = 4,
                    Product = "PINPAD",
                    Type = Q(c, p + "type") ?? (string)brand["Type"],
                    Value = value,
                    Installments = installments,
                    InterestValue = Fees.Total(brand, value, installments),
                    PaymentBrand = (string)brand["PaymentBrandDescription"],
                    Acquirer = (string)brand["Acquirer"],
                    ClientName = Q(c, p + "clientName"),
                    ClientDocument = Q(c, p + "clientDocument"),
                    CategoryOptionId = Q(c, p + "categoryOptionId"),
                    RemoteTransactionId = Q(c, p + "remoteTransactionId"),
                    Discount = Dec(Q(c, p + "discount")),
                    Splits = Items(c, p + "splitPaymentDataDtos").Select(i => (i.GetValueOrDefault("accountId"), Dec(i.GetValueOrDefault("value")), Bool(i.GetValueOrDefault("chargeFees")))).ToList(),
                    CatalogItems = Items(c, p + "catalogItemValues").Select(i => (i.GetValueOrDefault("catalogItemId"), Dec(i.GetValueOrDefault("value")))).ToList()
                };
                store.Transactions.Add(t);
                return Ok(new JsonObject
                {
                    ["Number"] = t.Number,
                    ["Risky"] = t.Value >= (decimal)store.Config["riskValueFrom"],
                    ["InterestValue"] = t.InterestValue,
                    ["CreditOrDebit"] = t.Type,
                    ["Date"] = Iso(t.Date),
                    ["BillName"] = (string)brand["PvBillName"] ?? (string)store.Setup["BillName"]
                });
            });

            // #9 Approved at the pin pad: NSU and both receipts.
            Api(app, store, "/local/v2/preApproveTransaction", (c, s) =>
            {
                var t = Find(store, Q(c, "nsuDTO.transactionNumber"));
                if (t == null) return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
                t.Status = 9;
                StoreReceipts(c, t, "nsuDTO.");
                return Ok(TransactionJson(store, t));
            });

            // #10 Closes a sale with the status sent; the supplier payments come from its splits.
            Api(app, store, "/local/v2/closeTransaction", (c, s) =>
            {
                const string p = "closeTransaction.";
                var t = Find(store, Q(c, p + "transactionNumber"));
                if (t == null) return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
                // A cancelled sale can't be closed again.
                if (t.Status == 5) return Error("INVALID_TRANSACTION_STATUS");
                t.Status = Int(Q(c, p + "transactionStatusId"));
                t.Nsu = Q(c, p + "nsu") ?? t.Nsu;
                t.AuthorizationCode = Q(c, p + "authorizationNumber") ?? t.AuthorizationCode;
                t.LastFourDigits = Q(c, p + "lastFourCardDigits") ?? t.LastFourDigits;
                t.CardBin = Q(c, p + "cardBin") ?? t.CardBin;
                t.ReceiptMerchant = Q(c, p + "comprovanteEstab") ?? t.ReceiptMerchant;
                t.ReceiptClient = Q(c, p + "comprovanteCliente") ?? t.ReceiptClient;
                t.ClientName = Q(c, p + "clientName") ?? Q(c, p + "clientNameFromReceipt") ?? t.ClientName;
                t.ClientPhone = Q(c, p + "clientPhone") ?? t.ClientPhone;
                t.ClientDocument = Q(c, p + "clientCPF") ?? t.ClientDocument;
                var remote = store.RemoteTransactions.FirstOrDefault(r => r.Id == t.RemoteTransactionId);
                if (remote != null && t.Status == 1) remote.Used = true;
                var payments = new JsonArray(t.Splits.Select(sp => (JsonNode)new JsonObject
                {
                    ["SupplierName"] = (string)store.Supplier(sp.AccountId)?["SupplierName"] ?? sp.AccountId,
                    ["SupplierNumber"] = (string)store.Supplier(sp.AccountId)?["SupplierId"] ?? sp.AccountId,
                    ["PaymentValueToSupplier"] = Money(sp.Value),
                    ["PaymentValue"] = Money(sp.Value),
                    ["SeparatedPaymentType"] = "SUPPLIER"
                }).ToArray());
                return Ok(new JsonObject
                {
                    ["Number"] = t.Number,
                    ["Risky"] = false,
                    ["InterestValue"] = t.InterestValue,
                    ["CreditOrDebit"] = t.Type,
                    ["Date"] = Iso(t.Date),
                    ["BillName"] = (string)store.Setup["BillName"],
                    ["SupplierPayments"] = payments
                });
            });

            // #11 Cancellation with its receipts.
            Api(app, store, "/local/v2/cancelPinpadTransaction", (c, s) =>
            {
                var t = Find(store, Q(c, "cancelTransaction.transactionNumber"));
                if (t == null) return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
                t.Status = 5;
                StoreReceipts(c, t, "cancelTransaction.");
                return Ok(TransactionJson(store, t));
            });

            // #12
            Api(app, store, "/local/v2/getTransactionDetails", (c, s) =>
            {
                var t = Find(store, Q(c, "transactionNumber"));
                return t == null ? NotFound("INVALID_TRANSACTION_OR_PAYMENT") : Ok(TransactionJson(store, t));
            });

            // #13, #14 Receipts by e-mail and SMS go to the outbox.
            Api(app, store, "/local/v2/sendVoucherByEmail", (c, s) => Send(store, "email", Q(c, "email"), Q(c, "transactionNumber")));
            Api(app, store, "/local/v2/sendVoucherBySms", (c, s) => Send(store, "sms", Q(c, "phoneNumber"), Q(c, "transactionNumber")));

            // #15 Receipts recovered from the pin pad.
            Api(app, store, "/local/v2/updateTransactionReceipts", (c, s) =>
            {
                var t = Find(store, Q(c, "nsuDTO.transactionNumber"));
                if (t == null) return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
                StoreReceipts(c, t, "nsuDTO.");
                if (!string.IsNullOrEmpty(Q(c, "email"))) Send(store, "email", Q(c, "email"), t.Number);
                return Ok(TransactionJson(store, t));
            });

            // #16, #17, #18 Remote sales (created through /admin/remoteTransaction).
            Api(app, store, "/local/v2/getPendingRemoteTransactions", (c, s) =>
            {
                var period = Period(Q(c, "searchInputDTO.date"));
                string name = Q(c, "searchInputDTO.clientName");
                var rows = store.RemoteTransactions.Where(r => !r.Cancelled && !r.Used
                    && (period == null || (r.Date >= period.Value.Start && r.Date <= period.Value.End))
                    && (string.IsNullOrEmpty(name) || (r.ClientName ?? "").Contains(name, StringComparison.OrdinalIgnoreCase)));
                var page = Page(c, rows, sort => sort == "name" ? r => r.ClientName ?? "" : sort == "value" ? r => r.Value : r => r.Date);
                return Ok(new JsonArray(page.Select(r => (JsonNode)RemoteJson(r)).ToArray()));
            });
            Api(app, store, "/local/v2/cancelRemoteTransaction", (c, s) =>
            {
                var r = store.RemoteTransactions.FirstOrDefault(x => x.Id == Q(c, "transactionID"));
                if (r == null) return NotFound();
                r.Cancelled = true;
                return Ok(true);
            });
            Api(app, store, "/local/v2/getRemoteTransaction", (c, s) =>
            {
                var r = store.RemoteTransactions.FirstOrDefault(x => x.Id == Q(c, "transactionId") && !x.Cancelled);
                // One already paid is no longer offered: an empty answer.
                return r == null ? NotFound() : r.Used ? Results.Ok() : Ok(RemoteJson(r));
            });

            // #19, #20 Recurrence contract.
            Api(app, store, "/local/v2/sendRecurrenceContractByEmail", (c, s) =>
            {
                var t = store.Transactions.FirstOrDefault(x => x.RecurrenceId != null && x.RecurrenceId == Q(c, "recurId"));
                if (t == null) return NotFound();
                store.Outbox.Add(new JsonObject { ["Kind"] = "email", ["To"] = Q(c, "clientEmail"), ["RecurrenceId"] = t.RecurrenceId, ["Text"] = ContractText(t) });
                return Done();
            });
            Api(app, store, "/local/v2/recurrencePdfContract", (c, s) =>
            {
                var t = store.Transactions.FirstOrDefault(x => x.RecurrenceId != null && x.RecurrenceId == Q(c, "recurId"));
                return t == null ? NotFound() : Encoded(Pdf.Make("Recurrence contract " + t.RecurrenceId, ContractText(t).Split('\n')));
            });

            // #21, #22 Receipts as PDF: base64 in JSON, and raw bytes for the split receipt.
            Api(app, store, "/local/v2/getReceiptPDF", (c, s) =>
            {
                var t = Find(store, Q(c, "transactionNumber"));
                return t == null ? NotFound() : Encoded(Pdf.Make("Receipt " + t.Number, ReceiptLines(store, t)));
            });
            Api(app, store, "/local/v2/getReceiptSplitPDF", (c, s) =>
            {
                var t = Find(store, Q(c, "transactionNumber"));
                if (t == null) return NotFound();
                string supplierId = Q(c, "supplierId");
                var lines = ReceiptLines(store, t).Concat(t.Splits
                    .Where(sp => supplierId == null || (string)store.Supplier(sp.AccountId)?["SupplierId"] == supplierId)
                    .Select(sp => $"{(string)store.Supplier(sp.AccountId)?["SupplierName"] ?? sp.AccountId}: {Money(sp.Value)}"));
                return Results.Bytes(Pdf.Make("Split receipt " + t.Number, lines), "application/pdf");
            });

            // #23 Online (typed) sale, with or without recurrence. Card numbers that fail the Luhn check are declined.
            Api(app, store, "/local/v2/newTransaction", (c, s) =>
            {
                const string p = "eCommerceTransactionDto.";
                var brand = store.Brand(Q(c, p + "paymentBrandDescription"));
                decimal value = Dec(Q(c, p + "value"));
                if (brand == null || value <= 0) return Error("INVALID_TRANSACTION_DATA");
                bool recurrence = Q(c, p + "installments") == "r";
                int installments = recurrence ? 1 : Math.Max(1, Int(Q(c, p + "installments")));
                string card = new string((Q(c, p + "cardNumber") ?? "").Where(char.IsDigit).ToArray());
                bool approved = Luhn(card);
                var t = new Transaction
                {
                    Number = store.NextNumber(),
                    Date = DateTime.Now,
                    Status = approved ? 1 : 3,
                    Product = "ECOMMERCE",
                    Type = "C",
                    Value = value,
                    Installments = installments,
                    InterestValue = Fees.Total(brand, value, installments),
                    PaymentBrand = (string)brand["PaymentBrandDescription"],
                    Acquirer = (string)brand["Acquirer"],
                    ClientName = Q(c, p + "nameFromCard"),
                    ClientDocument = Q(c, p + "clientDocument"),
                    ClientPhone = Q(c, p + "clientPhone"),
                    LastFourDigits = card.Length >= 4 ? card[^4..] : card,
                    AuthorizationCode = approved ? new Random().Next(100000, 999999).ToString() : null,
                    RecurrenceId = approved && recurrence ? "R" + store.NextNumber() : null
                };
                t.ReceiptClient = string.Join("\n", ReceiptLines(store, t));
                store.Transactions.Add(t);
                var sub = store.Setup["SubAcquirerSetupDataDto"];
                return Ok(new JsonObject
                {
                    ["Receipt"] = new JsonObject
                    {
                        ["TransactionStatus"] = approved ? "STATUS_APPROVED" : "STATUS_DISAPPROVED",
                        ["TransactionStatusId"] = t.Status,
                        ["TransactionDate"] = Iso(t.Date),
                        ["Brand"] = t.PaymentBrand,
                        ["BrandType"] = "C",
                        ["TransactionValue"] = Money(t.InterestValue),
                        ["InstallmentsNumber"] = installments.ToString(),
                        ["InstallmentValue"] = Money(Math.Round(t.InterestValue / installments, 2)),
                        ["CardOwnerName"] = t.ClientName,
                        ["AuthorizationNumber"] = t.AuthorizationCode,
                        ["ErrorMsg"] = approved ? null : "CREDITCARD_NUMBER_INVALID",
                        ["TransactionNumber"] = t.Number,
                        ["MerchantName"] = (string)store.User["MerchantName"],
                        ["MerchantDocument"] = (string)sub?["Document"],
                        ["CostumerCardNumber"] = "**** **** **** " + t.LastFourDigits,
                        ["BillName"] = (string)store.Setup["BillName"],
                        ["IsRecurrenceTransaction"] = t.RecurrenceId != null,
                        ["RecurrenceId"] = t.RecurrenceId
                    },
                    ["InnerTechnology"] = "ECOMMERCE",
                    ["CanRetry"] = "false"
                });
            });

            // #24 Risk: values from riskValueFrom on are risky.
            Api(app, store, "/local/v2/verifyRisk", (c, s) =>
                Ok(new JsonObject { ["Risky"] = Dec(Q(c, "value")) >= (decimal)store.Config["riskValueFrom"] ? "true" : "false" }));

            // #25, #26, #27 Revenues.
            Api(app, store, "/local/revenue/add", (c, s) =>
            {
                const string p = "dto.";
                var config = store.RevenueConfig(Q(c, p + "revenueConfigId"));
                var r = new Revenue
                {
                    Id = store.NextNumber(),
                    Date = Date(Q(c, p + "date")) ?? DateTime.Now,
                    Value = Dec(Q(c, p + "value")),
                    ClientName = Q(c, p + "clientName"),
                    Category = Int(Q(c, p + "revenueConfigMOD.revenueCategory") ?? config?["RevenueCategory"]?.ToString()),
                    Description = Q(c, p + "revenueConfigMOD.description") ?? (string)config?["Description"]
                };
                r.Installments = Items(c, p + "installments").Select((i, n) =>
                    (Dec(i.GetValueOrDefault("value")), Date(i.GetValueOrDefault("date")) ?? r.Date, Int(i.GetValueOrDefault("installmentNumber")) is int k && k > 0 ? k : n + 1)).ToList();
                if (r.Installments.Count == 0) r.Installments.Add((r.Value, r.Date, 1));
                store.Revenues.Add(r);
                return Ok(RevenueJson(r));
            });
            Api(app, store, "/local/revenue/addRevenueAndInstallments", (c, s) =>
            {
                var t = Find(store, Q(c, "transactionNumber"));
                if (t == null) return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
                var config = store.Setup["RevenueConfigs"].AsArray().First(x => (int)x["RevenueCategory"] == 3);
                var r = new Revenue { Id = store.NextNumber(), Date = t.Date, Value = t.Value, ClientName = t.ClientName, Category = 3, Description = (string)config["Description"] };
                for (int n = 1; n <= t.Installments; n++)
                    r.Installments.Add((Math.Round(t.Value / t.Installments, 2), t.Date.AddMonths(n), n));
                store.Revenues.Add(r);
                return Ok(RevenueJson(r));
            });
            Api(app, store, "/local/revenue", (c, s) =>
            {
                const string p = "revenueSearchFieldsDto.";
                var period = Period(Q(c, p + "date"));
                string category = Q(c, p + "revenueCategory");
                string name = Q(c, p + "clientName");
                var rows = store.Revenues.Where(r =>
                    (period == null || (r.Date >= period.Value.Start && r.Date <= period.Value.End))
                    && (string.IsNullOrEmpty(category) || r.Category.ToString() == category)
                    && (string.IsNullOrEmpty(name) || (r.ClientName ?? "").Contains(name, StringComparison.OrdinalIgnoreCase)));
                var page = Page(c, rows, sort => sort == "clientName" ? r => r.ClientName ?? "" : sort == "value" ? r => r.Value : r => r.Date);
                return Ok(new JsonArray(page.Select(r => (JsonNode)RevenueJson(r)).ToArray()));
            });

            // #28 Revenue installments found by their receipt date.
            Api(app, store, "/local/revenueInstallment", (c, s) =>
            {
                const string p = "searchDto.";
                var period = Period(Q(c, p + "receiptPeriod"));
                string category = Q(c, p + "revenueCategory");
                string name = Q(c, p + "clientName");
                var rows = store.Revenues.SelectMany(r => r.Installments.Select(i => (r, i))).Where(x =>
                    (period == null || (x.i.Date >= period.Value.Start && x.i.Date <= period.Value.End))
                    && (string.IsNullOrEmpty(category) || x.r.Category.ToString() == category)
                    && (string.IsNullOrEmpty(name) || (x.r.ClientName ?? "").Contains(name, StringComparison.OrdinalIgnoreCase)));
                var page = Page(c, rows, sort => sort == "clientName" ? x => x.r.ClientName ?? "" : sort == "value" ? x => x.i.Value : x => x.i.Date, "dir");
                return Ok(new JsonArray(page.Select(x => (JsonNode)new JsonObject
                {
                    ["ReceiptDate"] = Br(x.i.Date),
                    ["Value"] = x.i.Value,
                    ["InstallmentNumber"] = x.i.Number,
                    ["ClientName"] = x.r.ClientName,
                    ["RevenueCategory"] = x.r.Category,
                    ["RevenueDescription"] = x.r.Description,
                    ["InstallmentsCount"] = x.r.Installments.Count
                }).ToArray()));
            });

            // #29 Payment receipt of a revenue.
            Api(app, store, "/local/v2/generateReceipts", (c, s) =>
            {
                const string p = "receiptDto.";
                var r = store.Revenues.FirstOrDefault(x => x.Id == Q(c, p + "revenueId"));
                var lines = new List<string> { (string)store.User["MerchantName"] };
                if (r != null) lines.AddRange(new[] { "Date: " + Br(r.Date), "Value: " + Money(r.Value), "Description: " + r.Description, "Client: " + r.ClientName });
                lines.AddRange(new[] { "Payer: " + Q(c, p + "payerName"), "Payer document: " + Q(c, p + "payerDocument"),
                    "Patient: " + Q(c, p + "patientName"), "Patient document: " + Q(c, p + "patientDocument") });
                return Encoded(Pdf.Make("Payment receipt", lines));
            });

            // #30 Split of a catalog sale: each item's value goes to the item's supplier account.
            Api(app, store, "/local/v2/getPaymentDataFromCatalogItemValues", (c, s) =>
            {
                var items = store.Config["catalog"]["CatalogItems"].AsArray();
                var splits = Items(c, "catalogItemValues")
                    .Select(i => (Item: items.FirstOrDefault(x => (string)x["Id"] == i.GetValueOrDefault("catalogItemId")), Value: Dec(i.GetValueOrDefault("value"))))
                    .Where(x => x.Item?["AccountId"] != null)
                    .GroupBy(x => (string)x.Item["AccountId"])
                    .Select(g => (JsonNode)new JsonObject { ["AccountId"] = g.Key, ["Value"] = g.Sum(x => x.Value), ["ChargeFees"] = (bool?)g.First().Item["ChargeFees"] ?? false });
                return Ok(new JsonArray(splits.ToArray()));
            });

            // #31, #32 Real-time info (heartbeat) and offline.
            Api(app, store, "/local/v2/checkRealTimeInfo", (c, s) =>
            {
                var rt = store.Config["realTime"];
                store.TerminalVersion = Q(c, "currentVersion");
                bool logRequested = store.LogRequested || ((bool?)rt["IsLogRequested"] ?? false);
                store.LogRequested = false;
                return Ok(new JsonObject
                {
                    ["RemoteVersion"] = (string)rt["RemoteVersion"] ?? Q(c, "currentVersion"),
                    ["AutoUpdateURL"] = (string)rt["AutoUpdateURL"],
                    ["IsLogRequested"] = logRequested,
                    ["RequestInterval"] = (double)rt["RequestInterval"]
                });
            });
            Api(app, store, "/local/v2/setTerminalOffline", (c, s) => Done());

            // #33 catalog, #34 category options, #35 suppliers of a sale.
            Api(app, store, "/local/v2/getCatalog", (c, s) => Ok(store.Config["catalog"].DeepClone()));
            Api(app, store, "/local/v2/getTransactionCategoryOptions", (c, s) =>
            {
                var category = store.Setup["TransactionCategory"];
                return Ok(new JsonArray(category["CategoryOptions"].AsArray().Select(o => (JsonNode)new JsonObject
                {
                    ["CategoryName"] = (string)category["CategoryName"],
                    ["Desc"] = (string)o["Desc"],
                    ["Value"] = (string)o["Id"]
                }).ToArray()));
            });
            Api(app, store, "/local/v2/getSuppliers", (c, s) =>
            {
                var t = Find(store, Q(c, "transactionNumber"));
                if (t == null) return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
                return Ok(new JsonArray(t.Splits.Select(sp => store.Supplier(sp.AccountId)).Where(x => x != null).Distinct()
                    .Select(x => (JsonNode)new JsonObject { ["SupplierId"] = (string)x["SupplierId"], ["SupplierName"] = (string)x["SupplierName"] }).ToArray()));
            });

            // #39 Temporary credentials of the remote-sale queue, served by this stand-in (SqsRoutes).
            Api(app, store, "/local/v2/getCognitoToken", (c, s) => Ok(new JsonObject
            {
                ["AwsAccessKey"] = "STANDIN" + s.Token.Substring(0, 12).ToUpperInvariant(),
                ["AwsSecretKey"] = Guid.NewGuid().ToString("N"),
                ["AwsSessionToken"] = store.NewAwsSession(DateTime.Now.AddHours(1)),
                ["AwsSqsUrl"] = store.BaseUrl + "/" + (string)store.Config["sqs"]["accountId"],
                ["AwsSqsRegion"] = (string)store.Config["sqs"]["region"],
                ["QueueId"] = store.QueueId,
                ["MerchantId"] = (string)store.Setup["SubAcquirerSetupDataDto"]?["MerchantCode"],
                ["Environment"] = "local",
                ["tokenExpiration"] = Iso(DateTime.Now.AddHours(1))
            }));

            // #40 Log file upload: the body is the file.
            app.MapPost("/local/v2/sendLogFile", async (HttpContext c) =>
            {
                string text = await new StreamReader(c.Request.Body, Encoding.UTF8).ReadToEndAsync();
                lock (store.Lock)
                {
                    if (store.FindSession(Q(c, "credentials.token")) == null) return Error("LOGGED_USER_NOT_FOUND", 401);
                    store.Logs.Add(new JsonObject { ["Kind"] = "file", ["FileName"] = Q(c, "fileName"), ["Token"] = Q(c, "token"), ["Text"] = text });
                    return Done();
                }
            });
        }

        private static Transaction Find(Store store, string number) => store.Transactions.FirstOrDefault(t => t.Number == number);

        private static void StoreReceipts(HttpContext c, Transaction t, string p)
        {
            t.Nsu = Q(c, p + "nsuCancel") ?? t.Nsu;
            t.ReceiptClient = Q(c, p + "viaCliente") ?? t.ReceiptClient;
            t.ReceiptMerchant = Q(c, p + "viaMerchant") ?? t.ReceiptMerchant;
            t.LastFourDigits = Q(c, p + "lastFourCardDigits") ?? t.LastFourDigits;
        }

        private static IResult Send(Store store, string kind, string to, string number)
        {
            var t = Find(store, number);
            if (t == null) return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
            store.Outbox.Add(new JsonObject { ["Kind"] = kind, ["To"] = to, ["TransactionNumber"] = number, ["Text"] = t.ReceiptClient ?? t.ReceiptMerchant });
            return Done();
        }

        private static IResult Encoded(byte[] pdf) =>
            Ok(new JsonObject { ["Encoding"] = "base64", ["Content"] = Convert.ToBase64String(pdf), ["Success"] = "true" });

        private static IEnumerable<string> ReceiptLines(Store store, Transaction t) => new[]
        {
            (string)store.User["MerchantName"], "Date: " + Br(t.Date), "Transaction: " + t.Number, "Brand: " + t.PaymentBrand,
            "Card: **** " + t.LastFourDigits, "Installments: " + t.Installments, "Value: " + Money(t.InterestValue),
            "Authorization: " + t.AuthorizationCode, "Client: " + t.ClientName, "Status: " + StatusNames[t.Status]
        };

        private static string ContractText(Transaction t) =>
            $"Recurrence {t.RecurrenceId}\nClient: {t.ClientName}\nDocument: {t.ClientDocument}\nValue: {Money(t.Value)} ({t.PaymentBrand}, card **** {t.LastFourDigits})";

        public static JsonObject TransactionJson(Store store, Transaction t)
        {
            var category = store.Setup["TransactionCategory"];
            var option = category?["CategoryOptions"]?.AsArray().FirstOrDefault(o => (string)o["Id"] == t.CategoryOptionId);
            var catalog = store.Config["catalog"]["CatalogItems"].AsArray();
            string receipt = t.ReceiptClient ?? t.ReceiptMerchant;
            bool pinpad = t.Product == "PINPAD";
            decimal each = Math.Round(t.InterestValue / Math.Max(1, t.Installments), 2);
            return new JsonObject
            {
                ["TransactionDate"] = Iso(t.Date),
                ["TransactionNumber"] = t.Number,
                ["ClientName"] = t.ClientName,
                ["ClientDocument"] = t.ClientDocument,
                ["Value"] = t.Value,
                ["InstallmentsNumber"] = t.Installments,
                ["InstallmentValue"] = each,
                ["PaymentBrand"] = t.PaymentBrand,
                ["Product"] = t.Product,
                ["Status"] = StatusNames[t.Status],
                ["TransactionCategory"] = option == null ? null : (string)category["CategoryName"],
                ["TransactionCategoryOption"] = (string)option?["Desc"],
                ["Acquirer"] = t.Acquirer,
                ["CardType"] = t.Type,
                ["Nsu"] = t.Nsu,
                ["InterestValue"] = t.InterestValue.ToString(CultureInfo.InvariantCulture),
                ["AutorizationCode"] = t.AuthorizationCode,
                ["CardLastFourDigits"] = t.LastFourDigits,
                ["InstallmentDetailsDTOs"] = new JsonArray(Enumerable.Range(1, Math.Max(1, t.Installments)).Select(n => (JsonNode)new JsonObject
                {
                    ["Date"] = Br(t.Date.AddMonths(n)),
                    ["MerchantValue"] = each,
                    ["LendValue"] = 0m,
                    ["Status"] = StatusNames[t.Status],
                    ["InstallmentNumber"] = n,
                    ["InstallmentsNumber"] = t.Installments,
                    ["Currency"] = "BRL"
                }).ToArray()),
                ["IsCancelable"] = pinpad && t.Status == 1,
                ["IsReprintable"] = pinpad && (t.Status == 1 || t.Status == 5),
                ["VoucherExists"] = receipt != null,
                ["TransactionReceipt"] = receipt,
                ["CatalogItemDtos"] = t.CatalogItems.Count == 0 ? null : new JsonArray(t.CatalogItems.Select(i => (JsonNode)new JsonObject
                {
                    ["Id"] = i.ItemId,
                    ["Description"] = (string)catalog.FirstOrDefault(x => (string)x["Id"] == i.ItemId)?["Description"] ?? i.ItemId,
                    ["Value"] = i.Value,
                    ["EditableValue"] = i.Value
                }).ToArray()),
                ["SeparatedValue"] = t.Splits.Sum(sp => sp.Value),
                ["IsSplitTransaction"] = t.Splits.Count > 0,
                ["Discount"] = t.Discount
            };
        }

        public static JsonObject RemoteJson(RemoteTransaction r) => new JsonObject
        {
            ["Id"] = r.Id,
            ["TransactionDate"] = Iso(r.Date),
            ["Value"] = r.Value,
            ["InstallmentsNumber"] = r.InstallmentsNumber,
            ["InstallmentValue"] = r.InstallmentsNumber > 0 ? Math.Round(r.Value / r.InstallmentsNumber, 2) : r.Value,
            ["InstallmentsCanChange"] = r.InstallmentsCanChange,
            ["PaymentBrand"] = r.PaymentBrand,
            ["ClientName"] = r.ClientName,
            ["ClientDocument"] = r.ClientDocument,
            ["ClientEmail"] = r.ClientEmail,
            ["ClientPhone"] = r.ClientPhone,
            ["Splits"] = new JsonArray()
        };

        private static JsonObject RevenueJson(Revenue r) => new JsonObject
        {
            ["RevenueId"] = r.Id,
            ["Date"] = Br(r.Date),
            ["Value"] = r.Value,
            ["InstallmentsNumber"] = r.Installments.Count,
            ["ClientName"] = r.ClientName,
            ["RevenueCategory"] = r.Description,
            ["RevenueCategoryId"] = r.Category
        };

        public static bool Luhn(string digits)
        {
            if (digits.Length < 12) return false;
            int sum = 0;
            for (int i = 0; i < digits.Length; i++)
            {
                int d = digits[digits.Length - 1 - i] - '0';
                if (i % 2 == 1) { d *= 2; if (d > 9) d -= 9; }
                sum += d;
            }
            return sum % 10 == 0;
        }
    }
}
