using Amazon.Runtime;
using Amazon.SQS;
using Amazon.SQS.Model;
using TalbeDex.UI.Windows.Domain.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Helper
{
    /// <summary>
    /// SQS client for the merchant's queue of remote sales, built from the temporary credentials of
    /// a CognitoTokenMOD. AwsSqsUrl is the queue's base address and QueueId its name; the service
    /// address is the scheme, host and port of AwsSqsUrl, so the client talks to whatever server
    /// hands out the credentials' queue.
    /// </summary>
    public class AmazonSQSClientWrapper
    {
        /// <summary>The message attributes that NotificationsHelper reads.</summary>
        private static readonly List<string> MessageAttributeNames = new List<string> { "TerminalId", "RemoteTransactionId", "SenderEmail", "SenderTerminalId" };

        private readonly IAmazonSQS _client;

        public string QueueUrl { get; }

        private AmazonSQSClientWrapper(IAmazonSQS client, string queueUrl)
        {
            _client = client;
            QueueUrl = queueUrl;
        }

        public static AmazonSQSClientWrapper CreateSQSClient(CognitoTokenMOD token)
        {
            var credentials = new SessionAWSCredentials(token.AwsAccessKey, token.AwsSecretKey, token.AwsSessionToken);
            var config = new AmazonSQSConfig
            {
                ServiceURL = new Uri(token.AwsSqsUrl).GetLeftPart(UriPartial.Authority),
                AuthenticationRegion = token.AwsSqsRegion
            };

            return new AmazonSQSClientWrapper(new AmazonSQSClient(credentials, config), token.AwsSqsUrl.TrimEnd('/') + "/" + token.QueueId);
        }

        /// <summary>
        /// Receives at most one message, with its attributes; null when the queue has none.
        /// </summary>
        public async Task<Message> ReceiveLastMessageAsync()
        {
            var response = await _client.ReceiveMessageAsync(new ReceiveMessageRequest
            {
                QueueUrl = QueueUrl,
                MaxNumberOfMessages = 1,
                MessageAttributeNames = MessageAttributeNames
            });

            return response.Messages?.FirstOrDefault();
        }

        public Task<DeleteMessageResponse> DeleteMessageAsync(DeleteMessageRequest request)
        {
            return _client.DeleteMessageAsync(request);
        }
    }
}
