// Stands in for Amazon SQS, the queue of remote sales: the two calls of the program's
// AmazonSQSClientWrapper (ReceiveMessage with its message attributes, DeleteMessage) in the AWS JSON
// 1.0 protocol that AWSSDK.SQS 4.x speaks (POST / with X-Amz-Target), with the MD5 checksums of the
// body and of the message attributes that the SDK verifies. Any credentials are accepted, save a
// session token handed out by getCognitoToken that has expired (ExpiredToken).
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace TalbeDexApi
{
    public static class SqsRoutes
    {
        private static readonly TimeSpan VisibilityTimeout = TimeSpan.FromSeconds(30);

        public static void Map(WebApplication app, Store store)
        {
            app.MapPost("/", async (HttpContext context) =>
            {
                string target = context.Request.Headers["X-Amz-Target"].ToString();
                var body = JsonNode.Parse(await new StreamReader(context.Request.Body).ReadToEndAsync())?.AsObject() ?? new JsonObject();
                string queueUrl = (string)body["QueueUrl"] ?? "";
                string queueId = queueUrl.TrimEnd('/').Split('/').Last();
                JsonObject answer;
                lock (store.Lock)
                {
                    if (store.AwsSessions.TryGetValue(context.Request.Headers["X-Amz-Security-Token"].ToString(), out var expires) && expires <= DateTime.Now)
                    {
                        context.Response.Headers["x-amzn-query-error"] = "ExpiredToken;Sender";
                        return Results.Text("{\"__type\":\"com.amazon.coral.service#ExpiredToken\",\"message\":\"The security token included in the request is expired\"}", "application/x-amz-json-1.0", null, 400);
                    }
                    if (!store.Queues.TryGetValue(queueId, out var queue))
                        store.Queues[queueId] = queue = new List<SqsMessage>();
                    switch (target)
                    {
                        case "AmazonSQS.ReceiveMessage":
                            answer = Receive(queue, body);
                            break;
                        case "AmazonSQS.DeleteMessage":
                            queue.RemoveAll(message => message.ReceiptHandle != null && message.ReceiptHandle == (string)body["ReceiptHandle"]);
                            answer = new JsonObject();
                            break;
                        default:
                            return Results.Text("{\"__type\":\"com.amazon.coral.service#UnknownOperationException\"}", "application/x-amz-json-1.0", null, 400);
                    }
                }
                context.Response.Headers["x-amzn-RequestId"] = Guid.NewGuid().ToString();
                return Results.Text(answer.ToJsonString(), "application/x-amz-json-1.0");
            });
        }

        private static JsonObject Receive(List<SqsMessage> queue, JsonObject request)
        {
            int max = (int?)request["MaxNumberOfMessages"] ?? 1;
            var names = request["MessageAttributeNames"]?.AsArray().Select(name => (string)name).ToList() ?? new List<string>();
            bool all = names.Contains("All") || names.Contains(".*");
            var messages = new JsonArray();
            foreach (var queued in queue.Where(waiting => waiting.InvisibleUntil <= DateTime.Now).Take(max))
            {
                queued.ReceiptHandle = Guid.NewGuid().ToString("N");
                queued.InvisibleUntil = DateTime.Now + VisibilityTimeout;
                var attributes = queued.Attributes.Where(attribute => all || names.Contains(attribute.Key)).ToDictionary(attribute => attribute.Key, attribute => attribute.Value);
                var message = new JsonObject
                {
                    ["MessageId"] = queued.MessageId,
                    ["ReceiptHandle"] = queued.ReceiptHandle,
                    ["MD5OfBody"] = Md5(Encoding.UTF8.GetBytes(queued.Body)),
                    ["Body"] = queued.Body
                };
                if (attributes.Count > 0)
                {
                    message["MD5OfMessageAttributes"] = AttributesMd5(attributes);
                    var json = new JsonObject();
                    foreach (var attribute in attributes)
                        json[attribute.Key] = new JsonObject { ["DataType"] = "String", ["StringValue"] = attribute.Value };
                    message["MessageAttributes"] = json;
                }
                messages.Add(message);
            }
            return messages.Count == 0 ? new JsonObject() : new JsonObject { ["Messages"] = messages };
        }

        private static string Md5(byte[] data) => Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();

        /// <summary>
        /// SQS's checksum of message attributes: for each attribute in name order, the name, the data
        /// type (each as a 4-byte big-endian length and its UTF-8 bytes), the transport byte 1 (string)
        /// and the value (length and bytes); the MD5 of all that.
        /// </summary>
        public static string AttributesMd5(Dictionary<string, string> attributes)
        {
            var buffer = new MemoryStream();
            void Put(string text)
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                var length = BitConverter.GetBytes(bytes.Length);
                if (BitConverter.IsLittleEndian)
                    Array.Reverse(length);
                buffer.Write(length);
                buffer.Write(bytes);
            }
            foreach (var attribute in attributes.OrderBy(pair => pair.Key, StringComparer.Ordinal))
            {
                Put(attribute.Key);
                Put("String");
                buffer.WriteByte(1);
                Put(attribute.Value);
            }
            return Md5(buffer.ToArray());
        }
    }
}
