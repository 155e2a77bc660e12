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
            app.MapMethods("/local/v2/authenticate", Verbs, (HttpContext context) =>
            {
                lock (store.Lock)
                {
                    var user = store.User;
                    if (Query(context, "loginDTO.userName") != (string)user["UserName"] || Query(context, "loginDTO.password") != (string)user["Password"])
                        return Error("LOGIN_OR_PASSWORD_INVALID");
                    var session = store.NewSession();
                    session.PcName = Query(context, "loginDTO.pcName");
                    var settings = user.DeepClone().AsObject();
                    settings.Remove("Password");
                    settings["Token"] = session.Token;
                    settings["TerminalId"] = store.TerminalId;
                    return Ok(settings);
                }
            });

            // #2
            Api(app, store, "/local/v2/getSetupData", (context, session) =>
            {
                if (ParseBool(Query(context, "mustResetTlsToken")) || store.TlsToken == null)
                    store.TlsToken = Guid.NewGuid().ToString("N");
                var setup = store.Setup.DeepClone().AsObject();
                setup["TlsToken"] = store.TlsToken;
                return Ok(setup);
            });

            // #3, #4, #5
            Api(app, store, "/local/v2/getUserToken", (context, session) =>
            {
                session.UserToken = Guid.NewGuid().ToString("N");
                return Ok(new JsonObject { ["UserToken"] = session.UserToken });
            });
            Api(app, store, "/local/v2/user/session-tokens", (context, session) =>
            {
                session.AccessToken ??= Guid.NewGuid().ToString("N");
                return Ok(new JsonObject
                {
                    ["AccessToken"] = session.AccessToken,
                    ["IdToken"] = Guid.NewGuid().ToString("N"),
                    ["ExpirationDate"] = IsoDate(session.Expires)
                });
            });
            Api(app, store, "/local/v2/logout", (context, session) =>
            {
                store.Sessions.Remove(session.Token);
                return Done();
            });

            // #6 History: period, merchant status, category option and name; sorted and paged.
            Api(app, store, "/local/v2/getTransactionHistory", (context, session) =>
            {
                var period = Period(Query(context, "searchSalesDTO.date"));
                string status = Query(context, "searchSalesDTO.statusMerchant");
                string category = Query(context, "searchSalesDTO.transactionCategories");
                string name = Query(context, "searchSalesDTO.name");
                var rows = store.Transactions.Where(transaction =>
                    (period == null || (transaction.Date >= period.Value.Start && transaction.Date <= period.Value.End))
                    && (string.IsNullOrEmpty(status) || MerchantStatus[transaction.Status].ToString() == status)
                    && (string.IsNullOrEmpty(category) || transaction.CategoryOptionId == category)
                    && (string.IsNullOrEmpty(name) || (transaction.ClientName ?? "").Contains(name, StringComparison.OrdinalIgnoreCase)));
                var page = Page(context, rows, sort => sort == "name" ? row => row.ClientName ?? "" : sort == "value" ? row => row.Value : row => row.Date);
                return Ok(new JsonArray(page.Select(transaction => (JsonNode)TransactionJson(store, transaction)).ToArray()));
            });

            // #7 Plan fees for the value sent.
            Api(app, store, "/local/v2/getPlanFees", (context, session) => Ok(Fees.PlanFees(store, ParseDecimal(Query(context, "saleValue")))));

            // #8 Opens a card-present sale.
            Api(app, store, "/local/v2/openTransaction", (context, session) =>
            {
                const string prefix = "newTransaction.";
                var brand = store.Brand(Query(context, prefix + "paymentBrandDescription"));
                decimal value = ParseDecimal(Query(context, prefix + "value"));
                int installments = Math.Max(1, ParseInt(Query(context, prefix + "installments")));
                if (brand == null || value <= 0)
                    return Error("INVALID_TRANSACTION_DATA");
                var transaction = new Transaction
                {
                    Number = store.NextNumber(),
                    Date = DateTime.Now,
                    Status = 4,
                    Product = "PINPAD",
                    Type = Query(context, prefix + "type") ?? (string)brand["Type"],
                    Value = value,
                    Installments = installments,
                    InterestValue = Fees.Total(brand, value, installments),
                    PaymentBrand = (string)brand["PaymentBrandDescription"],
                    Acquirer = (string)brand["Acquirer"],
                    ClientName = Query(context, prefix + "clientName"),
                    ClientDocument = Query(context, prefix + "clientDocument"),
                    CategoryOptionId = Query(context, prefix + "categoryOptionId"),
                    RemoteTransactionId = Query(context, prefix + "remoteTransactionId"),
                    Discount = ParseDecimal(Query(context, prefix + "discount")),
                    Splits = Items(context, prefix + "splitPaymentDataDtos").Select(item => (item.GetValueOrDefault("accountId"), ParseDecimal(item.GetValueOrDefault("value")), ParseBool(item.GetValueOrDefault("chargeFees")))).ToList(),
                    CatalogItems = Items(context, prefix + "catalogItemValues").Select(item => (item.GetValueOrDefault("catalogItemId"), ParseDecimal(item.GetValueOrDefault("value")))).ToList()
                };
                store.Transactions.Add(transaction);
                return Ok(new JsonObject
                {
                    ["Number"] = transaction.Number,
                    ["Risky"] = transaction.Value >= (decimal)store.Config["riskValueFrom"],
                    ["InterestValue"] = transaction.InterestValue,
                    ["CreditOrDebit"] = transaction.Type,
                    ["Date"] = IsoDate(transaction.Date),
                    ["BillName"] = (string)brand["PvBillName"] ?? (string)store.Setup["BillName"]
                });
            });

            // #9 Approved at the pin pad: NSU and both receipts.
            Api(app, store, "/local/v2/preApproveTransaction", (context, session) =>
            {
                var transaction = Find(store, Query(context, "nsuDTO.transactionNumber"));
                if (transaction == null)
                    return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
                transaction.Status = 9;
                StoreReceipts(context, transaction, "nsuDTO.");
                return Ok(TransactionJson(store, transaction));
            });

            // #10 Closes a sale with the status sent; the supplier payments come from its splits.
            Api(app, store, "/local/v2/closeTransaction", (context, session) =>
            {
                const string prefix = "closeTransaction.";
                var transaction = Find(store, Query(context, prefix + "transactionNumber"));
                if (transaction == null)
                    return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
                // A cancelled sale can't be closed again.
                if (transaction.Status == 5)
                    return Error("INVALID_TRANSACTION_STATUS");
                transaction.Status = ParseInt(Query(context, prefix + "transactionStatusId"));
                transaction.Nsu = Query(context, prefix + "nsu") ?? transaction.Nsu;
                transaction.AuthorizationCode = Query(context, prefix + "authorizationNumber") ?? transaction.AuthorizationCode;
                transaction.LastFourDigits = Query(context, prefix + "lastFourCardDigits") ?? transaction.LastFourDigits;
                transaction.CardBin = Query(context, prefix + "cardBin") ?? transaction.CardBin;
                transaction.ReceiptMerchant = Query(context, prefix + "comprovanteEstab") ?? transaction.ReceiptMerchant;
                transaction.ReceiptClient = Query(context, prefix + "comprovanteCliente") ?? transaction.ReceiptClient;
                transaction.ClientName = Query(context, prefix + "clientName") ?? Query(context, prefix + "clientNameFromReceipt") ?? transaction.ClientName;
                transaction.ClientPhone = Query(context, prefix + "clientPhone") ?? transaction.ClientPhone;
                transaction.ClientDocument = Query(context, prefix + "clientCPF") ?? transaction.ClientDocument;
                var remote = store.RemoteTransactions.FirstOrDefault(pending => pending.Id == transaction.RemoteTransactionId);
                if (remote != null && transaction.Status == 1)
                    remote.Used = true;
                var payments = new JsonArray(transaction.Splits.Select(split => (JsonNode)new JsonObject
                {
                    ["SupplierName"] = (string)store.Supplier(split.AccountId)?["SupplierName"] ?? split.AccountId,
                    ["SupplierNumber"] = (string)store.Supplier(split.AccountId)?["SupplierId"] ?? split.AccountId,
                    ["PaymentValueToSupplier"] = Money(split.Value),
                    ["PaymentValue"] = Money(split.Value),
                    ["SeparatedPaymentType"] = "SUPPLIER"
                }).ToArray());
                return Ok(new JsonObject
                {
                    ["Number"] = transaction.Number,
                    ["Risky"] = false,
                    ["InterestValue"] = transaction.InterestValue,
                    ["CreditOrDebit"] = transaction.Type,
                    ["Date"] = IsoDate(transaction.Date),
                    ["BillName"] = (string)store.Setup["BillName"],
                    ["SupplierPayments"] = payments
                });
            });

            // #11 Cancellation with its receipts.
            Api(app, store, "/local/v2/cancelPinpadTransaction", (context, session) =>
            {
                var transaction = Find(store, Query(context, "cancelTransaction.transactionNumber"));
                if (transaction == null)
                    return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
                transaction.Status = 5;
                StoreReceipts(context, transaction, "cancelTransaction.");
                return Ok(TransactionJson(store, transaction));
            });

            // #12
            Api(app, store, "/local/v2/getTransactionDetails", (context, session) =>
            {
                var transaction = Find(store, Query(context, "transactionNumber"));
                return transaction == null ? NotFound("INVALID_TRANSACTION_OR_PAYMENT") : Ok(TransactionJson(store, transaction));
            });

            // #13, #14 Receipts by e-mail and SMS go to the outbox.
            Api(app, store, "/local/v2/sendVoucherByEmail", (context, session) => Send(store, "email", Query(context, "email"), Query(context, "transactionNumber")));
            Api(app, store, "/local/v2/sendVoucherBySms", (context, session) => Send(store, "sms", Query(context, "phoneNumber"), Query(context, "transactionNumber")));

            // #15 Receipts recovered from the pin pad.
            Api(app, store, "/local/v2/updateTransactionReceipts", (context, session) =>
            {
                var transaction = Find(store, Query(context, "nsuDTO.transactionNumber"));
                if (transaction == null)
                    return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
                StoreReceipts(context, transaction, "nsuDTO.");
                if (!string.IsNullOrEmpty(Query(context, "email")))
                    Send(store, "email", Query(context, "email"), transaction.Number);
                return Ok(TransactionJson(store, transaction));
            });

            // #16, #17, #18 Remote sales (created through /admin/remoteTransaction).
            Api(app, store, "/local/v2/getPendingRemoteTransactions", (context, session) =>
            {
                var period = Period(Query(context, "searchInputDTO.date"));
                string name = Query(context, "searchInputDTO.clientName");
                var rows = store.RemoteTransactions.Where(remote => !remote.Cancelled && !remote.Used
                    && (period == null || (remote.Date >= period.Value.Start && remote.Date <= period.Value.End))
                    && (string.IsNullOrEmpty(name) || (remote.ClientName ?? "").Contains(name, StringComparison.OrdinalIgnoreCase)));
                var page = Page(context, rows, sort => sort == "name" ? row => row.ClientName ?? "" : sort == "value" ? row => row.Value : row => row.Date);
                return Ok(new JsonArray(page.Select(remote => (JsonNode)RemoteJson(remote)).ToArray()));
            });
            Api(app, store, "/local/v2/cancelRemoteTransaction", (context, session) =>
            {
                var remote = store.RemoteTransactions.FirstOrDefault(pending => pending.Id == Query(context, "transactionID"));
                if (remote == null)
                    return NotFound();
                remote.Cancelled = true;
                return Ok(true);
            });
            Api(app, store, "/local/v2/getRemoteTransaction", (context, session) =>
            {
                var remote = store.RemoteTransactions.FirstOrDefault(pending => pending.Id == Query(context, "transactionId") && !pending.Cancelled);
                // One already paid is no longer offered: an empty answer.
                return remote == null ? NotFound() : remote.Used ? Results.Ok() : Ok(RemoteJson(remote));
            });

            // #19, #20 Recurrence contract.
            Api(app, store, "/local/v2/sendRecurrenceContractByEmail", (context, session) =>
            {
                var transaction = store.Transactions.FirstOrDefault(sale => sale.RecurrenceId != null && sale.RecurrenceId == Query(context, "recurId"));
                if (transaction == null)
                    return NotFound();
                store.Outbox.Add(new JsonObject { ["Kind"] = "email", ["To"] = Query(context, "clientEmail"), ["RecurrenceId"] = transaction.RecurrenceId, ["Text"] = ContractText(transaction) });
                return Done();
            });
            Api(app, store, "/local/v2/recurrencePdfContract", (context, session) =>
            {
                var transaction = store.Transactions.FirstOrDefault(sale => sale.RecurrenceId != null && sale.RecurrenceId == Query(context, "recurId"));
                return transaction == null ? NotFound() : Encoded(Pdf.Make("Recurrence contract " + transaction.RecurrenceId, ContractText(transaction).Split('\n')));
            });

            // #21, #22 Receipts as PDF: base64 in JSON, and raw bytes for the split receipt.
            Api(app, store, "/local/v2/getReceiptPDF", (context, session) =>
            {
                var transaction = Find(store, Query(context, "transactionNumber"));
                return transaction == null ? NotFound() : Encoded(Pdf.Make("Receipt " + transaction.Number, ReceiptLines(store, transaction)));
            });
            Api(app, store, "/local/v2/getReceiptSplitPDF", (context, session) =>
            {
                var transaction = Find(store, Query(context, "transactionNumber"));
                if (transaction == null)
                    return NotFound();
                string supplierId = Query(context, "supplierId");
                var lines = ReceiptLines(store, transaction).Concat(transaction.Splits
                    .Where(split => supplierId == null || (string)store.Supplier(split.AccountId)?["SupplierId"] == supplierId)
                    .Select(split => $"{(string)store.Supplier(split.AccountId)?["SupplierName"] ?? split.AccountId}: {Money(split.Value)}"));
                return Results.Bytes(Pdf.Make("Split receipt " + transaction.Number, lines), "application/pdf");
            });

            // #23 Online (typed) sale, with or without recurrence. Card numbers that fail the Luhn check are declined.
            Api(app, store, "/local/v2/newTransaction", (context, session) =>
            {
                const string prefix = "eCommerceTransactionDto.";
                var brand = store.Brand(Query(context, prefix + "paymentBrandDescription"));
                decimal value = ParseDecimal(Query(context, prefix + "value"));
                if (brand == null || value <= 0)
                    return Error("INVALID_TRANSACTION_DATA");
                bool recurrence = Query(context, prefix + "installments") == "r";
                int installments = recurrence ? 1 : Math.Max(1, ParseInt(Query(context, prefix + "installments")));
                string card = new string((Query(context, prefix + "cardNumber") ?? "").Where(char.IsDigit).ToArray());
                bool approved = Luhn(card);
                var transaction = new Transaction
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
                    ClientName = Query(context, prefix + "nameFromCard"),
                    ClientDocument = Query(context, prefix + "clientDocument"),
                    ClientPhone = Query(context, prefix + "clientPhone"),
                    LastFourDigits = card.Length >= 4 ? card[^4..] : card,
                    AuthorizationCode = approved ? new Random().Next(100000, 999999).ToString() : null,
                    RecurrenceId = approved && recurrence ? "R" + store.NextNumber() : null
                };
                transaction.ReceiptClient = string.Join("\n", ReceiptLines(store, transaction));
                store.Transactions.Add(transaction);
                var subAcquirer = store.Setup["SubAcquirerSetupDataDto"];
                return Ok(new JsonObject
                {
                    ["Receipt"] = new JsonObject
                    {
                        ["TransactionStatus"] = approved ? "STATUS_APPROVED" : "STATUS_DISAPPROVED",
                        ["TransactionStatusId"] = transaction.Status,
                        ["TransactionDate"] = IsoDate(transaction.Date),
                        ["Brand"] = transaction.PaymentBrand,
                        ["BrandType"] = "C",
                        ["TransactionValue"] = Money(transaction.InterestValue),
                        ["InstallmentsNumber"] = installments.ToString(),
                        ["InstallmentValue"] = Money(Math.Round(transaction.InterestValue / installments, 2)),
                        ["CardOwnerName"] = transaction.ClientName,
                        ["AuthorizationNumber"] = transaction.AuthorizationCode,
                        ["ErrorMsg"] = approved ? null : "CREDITCARD_NUMBER_INVALID",
                        ["TransactionNumber"] = transaction.Number,
                        ["MerchantName"] = (string)store.User["MerchantName"],
                        ["MerchantDocument"] = (string)subAcquirer?["Document"],
                        ["CostumerCardNumber"] = "**** **** **** " + transaction.LastFourDigits,
                        ["BillName"] = (string)store.Setup["BillName"],
                        ["IsRecurrenceTransaction"] = transaction.RecurrenceId != null,
                        ["RecurrenceId"] = transaction.RecurrenceId
                    },
                    ["InnerTechnology"] = "ECOMMERCE",
                    ["CanRetry"] = "false"
                });
            });

            // #24 Risk: values from riskValueFrom on are risky.
            Api(app, store, "/local/v2/verifyRisk", (context, session) =>
                Ok(new JsonObject { ["Risky"] = ParseDecimal(Query(context, "value")) >= (decimal)store.Config["riskValueFrom"] ? "true" : "false" }));

            // #25, #26, #27 Revenues.
            Api(app, store, "/local/revenue/add", (context, session) =>
            {
                const string prefix = "dto.";
                var config = store.RevenueConfig(Query(context, prefix + "revenueConfigId"));
                var revenue = new Revenue
                {
                    Id = store.NextNumber(),
                    Date = Date(Query(context, prefix + "date")) ?? DateTime.Now,
                    Value = ParseDecimal(Query(context, prefix + "value")),
                    ClientName = Query(context, prefix + "clientName"),
                    Category = ParseInt(Query(context, prefix + "revenueConfigMOD.revenueCategory") ?? config?["RevenueCategory"]?.ToString()),
                    Description = Query(context, prefix + "revenueConfigMOD.description") ?? (string)config?["Description"]
                };
                revenue.Installments = Items(context, prefix + "installments").Select((item, index) =>
                    (ParseDecimal(item.GetValueOrDefault("value")), Date(item.GetValueOrDefault("date")) ?? revenue.Date, ParseInt(item.GetValueOrDefault("installmentNumber")) is int number && number > 0 ? number : index + 1)).ToList();
                if (revenue.Installments.Count == 0)
                    revenue.Installments.Add((revenue.Value, revenue.Date, 1));
                store.Revenues.Add(revenue);
                return Ok(RevenueJson(revenue));
            });
            Api(app, store, "/local/revenue/addRevenueAndInstallments", (context, session) =>
            {
                var transaction = Find(store, Query(context, "transactionNumber"));
                if (transaction == null)
                    return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
                var config = store.Setup["RevenueConfigs"].AsArray().First(revenueConfig => (int)revenueConfig["RevenueCategory"] == 3);
                var revenue = new Revenue { Id = store.NextNumber(), Date = transaction.Date, Value = transaction.Value, ClientName = transaction.ClientName, Category = 3, Description = (string)config["Description"] };
                for (int installmentNumber = 1; installmentNumber <= transaction.Installments; installmentNumber++)
                    revenue.Installments.Add((Math.Round(transaction.Value / transaction.Installments, 2), transaction.Date.AddMonths(installmentNumber), installmentNumber));
                store.Revenues.Add(revenue);
                return Ok(RevenueJson(revenue));
            });
            Api(app, store, "/local/revenue", (context, session) =>
            {
                const string prefix = "revenueSearchFieldsDto.";
                var period = Period(Query(context, prefix + "date"));
                string category = Query(context, prefix + "revenueCategory");
                string name = Query(context, prefix + "clientName");
                var rows = store.Revenues.Where(revenue =>
                    (period == null || (revenue.Date >= period.Value.Start && revenue.Date <= period.Value.End))
                    && (string.IsNullOrEmpty(category) || revenue.Category.ToString() == category)
                    && (string.IsNullOrEmpty(name) || (revenue.ClientName ?? "").Contains(name, StringComparison.OrdinalIgnoreCase)));
                var page = Page(context, rows, sort => sort == "clientName" ? row => row.ClientName ?? "" : sort == "value" ? row => row.Value : row => row.Date);
                return Ok(new JsonArray(page.Select(revenue => (JsonNode)RevenueJson(revenue)).ToArray()));
            });

            // #28 Revenue installments found by their receipt date.
            Api(app, store, "/local/revenueInstallment", (context, session) =>
            {
                const string prefix = "searchDto.";
                var period = Period(Query(context, prefix + "receiptPeriod"));
                string category = Query(context, prefix + "revenueCategory");
                string name = Query(context, prefix + "clientName");
                var rows = store.Revenues.SelectMany(revenue => revenue.Installments.Select(installment => (Revenue: revenue, Installment: installment))).Where(row =>
                    (period == null || (row.Installment.Date >= period.Value.Start && row.Installment.Date <= period.Value.End))
                    && (string.IsNullOrEmpty(category) || row.Revenue.Category.ToString() == category)
                    && (string.IsNullOrEmpty(name) || (row.Revenue.ClientName ?? "").Contains(name, StringComparison.OrdinalIgnoreCase)));
                var page = Page(context, rows, sort => sort == "clientName" ? row => row.Revenue.ClientName ?? "" : sort == "value" ? row => row.Installment.Value : row => row.Installment.Date, "dir");
                return Ok(new JsonArray(page.Select(row => (JsonNode)new JsonObject
                {
                    ["ReceiptDate"] = BrazilianDate(row.Installment.Date),
                    ["Value"] = row.Installment.Value,
                    ["InstallmentNumber"] = row.Installment.Number,
                    ["ClientName"] = row.Revenue.ClientName,
                    ["RevenueCategory"] = row.Revenue.Category,
                    ["RevenueDescription"] = row.Revenue.Description,
                    ["InstallmentsCount"] = row.Revenue.Installments.Count
                }).ToArray()));
            });

            // #29 Payment receipt of a revenue.
            Api(app, store, "/local/v2/generateReceipts", (context, session) =>
            {
                const string prefix = "receiptDto.";
                var revenue = store.Revenues.FirstOrDefault(found => found.Id == Query(context, prefix + "revenueId"));
                var lines = new List<string> { (string)store.User["MerchantName"] };
                if (revenue != null)
                    lines.AddRange(new[] { "Date: " + BrazilianDate(revenue.Date), "Value: " + Money(revenue.Value), "Description: " + revenue.Description, "Client: " + revenue.ClientName });
                lines.AddRange(new[] { "Payer: " + Query(context, prefix + "payerName"), "Payer document: " + Query(context, prefix + "payerDocument"),
                    "Patient: " + Query(context, prefix + "patientName"), "Patient document: " + Query(context, prefix + "patientDocument") });
                return Encoded(Pdf.Make("Payment receipt", lines));
            });

            // #30 Split of a catalog sale: each item's value goes to the item's supplier account.
            Api(app, store, "/local/v2/getPaymentDataFromCatalogItemValues", (context, session) =>
            {
                var items = store.Config["catalog"]["CatalogItems"].AsArray();
                var splits = Items(context, "catalogItemValues")
                    .Select(sent => (Item: items.FirstOrDefault(item => (string)item["Id"] == sent.GetValueOrDefault("catalogItemId")), Value: ParseDecimal(sent.GetValueOrDefault("value"))))
                    .Where(sold => sold.Item?["AccountId"] != null)
                    .GroupBy(sold => (string)sold.Item["AccountId"])
                    .Select(account => (JsonNode)new JsonObject { ["AccountId"] = account.Key, ["Value"] = account.Sum(sold => sold.Value), ["ChargeFees"] = (bool?)account.First().Item["ChargeFees"] ?? false });
                return Ok(new JsonArray(splits.ToArray()));
            });

            // #31, #32 Real-time info (heartbeat) and offline.
            Api(app, store, "/local/v2/checkRealTimeInfo", (context, session) =>
            {
                var realTime = store.Config["realTime"];
                store.TerminalVersion = Query(context, "currentVersion");
                bool logRequested = store.LogRequested || ((bool?)realTime["IsLogRequested"] ?? false);
                store.LogRequested = false;
                return Ok(new JsonObject
                {
                    ["RemoteVersion"] = (string)realTime["RemoteVersion"] ?? Query(context, "currentVersion"),
                    ["AutoUpdateURL"] = (string)realTime["AutoUpdateURL"],
                    ["IsLogRequested"] = logRequested,
                    ["RequestInterval"] = (double)realTime["RequestInterval"]
                });
            });
            Api(app, store, "/local/v2/setTerminalOffline", (context, session) => Done());

            // #33 catalog, #34 category options, #35 suppliers of a sale.
            Api(app, store, "/local/v2/getCatalog", (context, session) => Ok(store.Config["catalog"].DeepClone()));
            Api(app, store, "/local/v2/getTransactionCategoryOptions", (context, session) =>
            {
                var category = store.Setup["TransactionCategory"];
                return Ok(new JsonArray(category["CategoryOptions"].AsArray().Select(option => (JsonNode)new JsonObject
                {
                    ["CategoryName"] = (string)category["CategoryName"],
                    ["Desc"] = (string)option["Desc"],
                    ["Value"] = (string)option["Id"]
                }).ToArray()));
            });
            Api(app, store, "/local/v2/getSuppliers", (context, session) =>
            {
                var transaction = Find(store, Query(context, "transactionNumber"));
                if (transaction == null)
                    return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
                return Ok(new JsonArray(transaction.Splits.Select(split => store.Supplier(split.AccountId)).Where(supplier => supplier != null).Distinct()
                    .Select(supplier => (JsonNode)new JsonObject { ["SupplierId"] = (string)supplier["SupplierId"], ["SupplierName"] = (string)supplier["SupplierName"] }).ToArray()));
            });

            // #39 Temporary credentials of the remote-sale queue, served by this stand-in (SqsRoutes).
            Api(app, store, "/local/v2/getCognitoToken", (context, session) => Ok(new JsonObject
            {
                ["AwsAccessKey"] = "STANDIN" + session.Token.Substring(0, 12).ToUpperInvariant(),
                ["AwsSecretKey"] = Guid.NewGuid().ToString("N"),
                ["AwsSessionToken"] = store.NewAwsSession(DateTime.Now.AddHours(1)),
                ["AwsSqsUrl"] = store.BaseUrl + "/" + (string)store.Config["sqs"]["accountId"],
                ["AwsSqsRegion"] = (string)store.Config["sqs"]["region"],
                ["QueueId"] = store.QueueId,
                ["MerchantId"] = (string)store.Setup["SubAcquirerSetupDataDto"]?["MerchantCode"],
                ["Environment"] = "local",
                ["tokenExpiration"] = IsoDate(DateTime.Now.AddHours(1))
            }));

            // #40 Log file upload: the body is the file.
            app.MapPost("/local/v2/sendLogFile", async (HttpContext context) =>
            {
                string text = await new StreamReader(context.Request.Body, Encoding.UTF8).ReadToEndAsync();
                lock (store.Lock)
                {
                    if (store.FindSession(Query(context, "credentials.token")) == null)
                        return Error("LOGGED_USER_NOT_FOUND", 401);
                    store.Logs.Add(new JsonObject { ["Kind"] = "file", ["FileName"] = Query(context, "fileName"), ["Token"] = Query(context, "token"), ["Text"] = text });
                    return Done();
                }
            });
        }

        private static Transaction Find(Store store, string number) => store.Transactions.FirstOrDefault(sale => sale.Number == number);

        private static void StoreReceipts(HttpContext context, Transaction transaction, string prefix)
        {
            transaction.Nsu = Query(context, prefix + "nsuCancel") ?? transaction.Nsu;
            transaction.ReceiptClient = Query(context, prefix + "viaCliente") ?? transaction.ReceiptClient;
            transaction.ReceiptMerchant = Query(context, prefix + "viaMerchant") ?? transaction.ReceiptMerchant;
            transaction.LastFourDigits = Query(context, prefix + "lastFourCardDigits") ?? transaction.LastFourDigits;
        }

        private static IResult Send(Store store, string kind, string to, string number)
        {
            var transaction = Find(store, number);
            if (transaction == null)
                return NotFound("INVALID_TRANSACTION_OR_PAYMENT");
            store.Outbox.Add(new JsonObject { ["Kind"] = kind, ["To"] = to, ["TransactionNumber"] = number, ["Text"] = transaction.ReceiptClient ?? transaction.ReceiptMerchant });
            return Done();
        }

        private static IResult Encoded(byte[] pdf) =>
            Ok(new JsonObject { ["Encoding"] = "base64", ["Content"] = Convert.ToBase64String(pdf), ["Success"] = "true" });

        private static IEnumerable<string> ReceiptLines(Store store, Transaction transaction) => new[]
        {
            (string)store.User["MerchantName"], "Date: " + BrazilianDate(transaction.Date), "Transaction: " + transaction.Number, "Brand: " + transaction.PaymentBrand,
            "Card: **** " + transaction.LastFourDigits, "Installments: " + transaction.Installments, "Value: " + Money(transaction.InterestValue),
            "Authorization: " + transaction.AuthorizationCode, "Client: " + transaction.ClientName, "Status: " + StatusNames[transaction.Status]
        };

        private static string ContractText(Transaction transaction) =>
            $"Recurrence {transaction.RecurrenceId}\nClient: {transaction.ClientName}\nDocument: {transaction.ClientDocument}\nValue: {Money(transaction.Value)} ({transaction.PaymentBrand}, card **** {transaction.LastFourDigits})";

        public static JsonObject TransactionJson(Store store, Transaction transaction)
        {
            var category = store.Setup["TransactionCategory"];
            var option = category?["CategoryOptions"]?.AsArray().FirstOrDefault(categoryOption => (string)categoryOption["Id"] == transaction.CategoryOptionId);
            var catalog = store.Config["catalog"]["CatalogItems"].AsArray();
            string receipt = transaction.ReceiptClient ?? transaction.ReceiptMerchant;
            bool pinpad = transaction.Product == "PINPAD";
            decimal each = Math.Round(transaction.InterestValue / Math.Max(1, transaction.Installments), 2);
            return new JsonObject
            {
                ["TransactionDate"] = IsoDate(transaction.Date),
                ["TransactionNumber"] = transaction.Number,
                ["ClientName"] = transaction.ClientName,
                ["ClientDocument"] = transaction.ClientDocument,
                ["Value"] = transaction.Value,
                ["InstallmentsNumber"] = transaction.Installments,
                ["InstallmentValue"] = each,
                ["PaymentBrand"] = transaction.PaymentBrand,
                ["Product"] = transaction.Product,
                ["Status"] = StatusNames[transaction.Status],
                ["TransactionCategory"] = option == null ? null : (string)category["CategoryName"],
                ["TransactionCategoryOption"] = (string)option?["Desc"],
                ["Acquirer"] = transaction.Acquirer,
                ["CardType"] = transaction.Type,
                ["Nsu"] = transaction.Nsu,
                ["InterestValue"] = transaction.InterestValue.ToString(CultureInfo.InvariantCulture),
                ["AutorizationCode"] = transaction.AuthorizationCode,
                ["CardLastFourDigits"] = transaction.LastFourDigits,
                ["InstallmentDetailsDTOs"] = new JsonArray(Enumerable.Range(1, Math.Max(1, transaction.Installments)).Select(installmentNumber => (JsonNode)new JsonObject
                {
                    ["Date"] = BrazilianDate(transaction.Date.AddMonths(installmentNumber)),
                    ["MerchantValue"] = each,
                    ["LendValue"] = 0m,
                    ["Status"] = StatusNames[transaction.Status],
                    ["InstallmentNumber"] = installmentNumber,
                    ["InstallmentsNumber"] = transaction.Installments,
                    ["Currency"] = "BRL"
                }).ToArray()),
                ["IsCancelable"] = pinpad && transaction.Status == 1,
                ["IsReprintable"] = pinpad && (transaction.Status == 1 || transaction.Status == 5),
                ["VoucherExists"] = receipt != null,
                ["TransactionReceipt"] = receipt,
                ["CatalogItemDtos"] = transaction.CatalogItems.Count == 0 ? null : new JsonArray(transaction.CatalogItems.Select(sold => (JsonNode)new JsonObject
                {
                    ["Id"] = sold.ItemId,
                    ["Description"] = (string)catalog.FirstOrDefault(item => (string)item["Id"] == sold.ItemId)?["Description"] ?? sold.ItemId,
                    ["Value"] = sold.Value,
                    ["EditableValue"] = sold.Value
                }).ToArray()),
                ["SeparatedValue"] = transaction.Splits.Sum(split => split.Value),
                ["IsSplitTransaction"] = transaction.Splits.Count > 0,
                ["Discount"] = transaction.Discount
            };
        }

        public static JsonObject RemoteJson(RemoteTransaction remote) => new JsonObject
        {
            ["Id"] = remote.Id,
            ["TransactionDate"] = IsoDate(remote.Date),
            ["Value"] = remote.Value,
            ["InstallmentsNumber"] = remote.InstallmentsNumber,
            ["InstallmentValue"] = remote.InstallmentsNumber > 0 ? Math.Round(remote.Value / remote.InstallmentsNumber, 2) : remote.Value,
            ["InstallmentsCanChange"] = remote.InstallmentsCanChange,
            ["PaymentBrand"] = remote.PaymentBrand,
            ["ClientName"] = remote.ClientName,
            ["ClientDocument"] = remote.ClientDocument,
            ["ClientEmail"] = remote.ClientEmail,
            ["ClientPhone"] = remote.ClientPhone,
            ["Splits"] = new JsonArray()
        };

        private static JsonObject RevenueJson(Revenue revenue) => new JsonObject
        {
            ["RevenueId"] = revenue.Id,
            ["Date"] = BrazilianDate(revenue.Date),
            ["Value"] = revenue.Value,
            ["InstallmentsNumber"] = revenue.Installments.Count,
            ["ClientName"] = revenue.ClientName,
            ["RevenueCategory"] = revenue.Description,
            ["RevenueCategoryId"] = revenue.Category
        };

        public static bool Luhn(string digits)
        {
            if (digits.Length < 12)
                return false;
            int sum = 0;
            for (int i = 0; i < digits.Length; i++)
            {
                int digit = digits[digits.Length - 1 - i] - '0';
                if (i % 2 == 1)
                {
                    digit *= 2;
                    if (digit > 9)
                        digit -= 9;
                }
                sum += digit;
            }
            return sum % 10 == 0;
        }
    }
}
