// Stands in for the back end's database: the merchant's configuration (read from the data file
// merchant.json) and, in memory, everything the program sends: sessions, sales, receipts sent,
// remote sales, revenues, Pix sales, the SQS queue and the logs received.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace TalbeDexApi
{
    public class Session
    {
        public string Token;
        public DateTime Expires;
        public string PcName;
        public string AccessToken;
        public string UserToken;
    }

    public class Transaction
    {
        public string Number;
        public DateTime Date;
        public int Status;
        public string Product;
        public string Type;
        public decimal Value;
        public decimal InterestValue;
        public int Installments;
        public string PaymentBrand;
        public string Acquirer;
        public string ClientName, ClientDocument, ClientPhone;
        public string CategoryOptionId;
        public string RemoteTransactionId;
        public decimal Discount;
        public string Nsu, AuthorizationCode, LastFourDigits, CardBin;
        public string ReceiptClient, ReceiptMerchant;
        public string RecurrenceId;
        public List<(string AccountId, decimal Value, bool ChargeFees)> Splits = new();
        public List<(string ItemId, decimal Value)> CatalogItems = new();
    }

    public class RemoteTransaction
    {
        public string Id;
        public DateTime Date;
        public decimal Value;
        public int InstallmentsNumber;
        public bool InstallmentsCanChange;
        public string PaymentBrand, ClientName, ClientDocument, ClientEmail, ClientPhone;
        public string SenderEmail;
        public bool Cancelled, Used;
    }

    public class Revenue
    {
        public string Id;
        public DateTime Date;
        public decimal Value;
        public string ClientName;
        public int Category;
        public string Description;
        public List<(decimal Value, DateTime Date, int Number)> Installments = new();
    }

    public class PixSale
    {
        public string Id;
        public string Status;
        public int Value;
        public string ClientName, Document;
        public DateTime Date;
    }

    public class SqsMessage
    {
        public string MessageId, Body, ReceiptHandle;
        public Dictionary<string, string> Attributes = new();
        public DateTime InvisibleUntil;
    }

    public class Store
    {
        public readonly object Lock = new object();
        public readonly JsonObject Config;
        public string BaseUrl = "http://127.0.0.1:8080";

        public readonly Dictionary<string, Session> Sessions = new();
        public readonly List<Transaction> Transactions = new();
        public readonly List<RemoteTransaction> RemoteTransactions = new();
        public readonly List<Revenue> Revenues = new();
        public readonly Dictionary<string, PixSale> PixSales = new();
        public readonly Dictionary<string, List<SqsMessage>> Queues = new();
        /// <summary>The queue's temporary session tokens handed out, with their expiry.</summary>
        public readonly Dictionary<string, DateTime> AwsSessions = new();
        /// <summary>Receipts and contracts "sent" by e-mail or SMS: kind, recipient, reference, text.</summary>
        public readonly List<JsonObject> Outbox = new();
        /// <summary>GELF messages, uploaded log files and analytics hits received.</summary>
        public readonly List<JsonObject> Logs = new();
        public bool PixActivated;
        public bool LogRequested;
        public string TerminalVersion;
        public string TlsToken;
        private int _nextNumber = 1000;

        public Store(string dataFile)
        {
            Config = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();
            PixActivated = Config["pixMerchantConfig"] != null;
        }

        public string NextNumber() => (++_nextNumber).ToString(CultureInfo.InvariantCulture);

        public JsonObject Setup => Config["setup"].AsObject();
        public JsonObject User => Config["user"].AsObject();
        public string TerminalId => (string)Setup["SitefTerminalId"];
        public string QueueId => (string)Config["sqs"]["queueId"];
        public TimeSpan TokenLifetime => TimeSpan.FromMinutes((double)Config["tokenLifetimeMinutes"]);

        public Session NewSession()
        {
            var session = new Session { Token = Guid.NewGuid().ToString("N"), Expires = DateTime.Now + TokenLifetime };
            Sessions[session.Token] = session;
            return session;
        }

        /// <summary>The session of a token that was issued and has neither expired nor been logged out.</summary>
        public Session FindSession(string token)
        {
            if (token != null && Sessions.TryGetValue(token, out var session) && session.Expires > DateTime.Now)
                return session;
            return null;
        }

        public string NewAwsSession(DateTime expires)
        {
            string token = Guid.NewGuid().ToString("N");
            AwsSessions[token] = expires;
            return token;
        }

        public Session FindByAccessToken(string accessToken) =>
            Sessions.Values.FirstOrDefault(session => session.AccessToken != null && session.AccessToken == accessToken && session.Expires > DateTime.Now);

        /// <summary>Puts a message on the queue; its attributes are all SQS strings.</summary>
        public SqsMessage Enqueue(string queueId, string body, Dictionary<string, string> attributes)
        {
            var message = new SqsMessage { MessageId = Guid.NewGuid().ToString(), Body = body, Attributes = attributes };
            lock (Lock)
            {
                // A queue id with no list yet gets one on its first message here, unlike SQS,
                // where sending to a queue that doesn't exist fails.
                if (!Queues.TryGetValue(queueId, out var queue))
                    Queues[queueId] = queue = new List<SqsMessage>();
                queue.Add(message);
            }
            return message;
        }

        /// <summary>Name of the card brand's acquirer for a brand name (AcquirerJavaEnum name).</summary>
        public JsonObject Brand(string name) =>
            Config["brands"].AsArray().Select(brand => brand.AsObject()).FirstOrDefault(brand => (string)brand["PaymentBrandDescription"] == name);

        public JsonObject Supplier(string accountId) =>
            Config["suppliers"].AsArray().Select(supplier => supplier.AsObject()).FirstOrDefault(supplier => (string)supplier["AccountId"] == accountId);

        public JsonObject RevenueConfig(string id) =>
            Setup["RevenueConfigs"].AsArray().Select(revenueConfig => revenueConfig.AsObject()).FirstOrDefault(revenueConfig => (string)revenueConfig["Id"] == id);

        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions { PropertyNamingPolicy = null };
    }
}
