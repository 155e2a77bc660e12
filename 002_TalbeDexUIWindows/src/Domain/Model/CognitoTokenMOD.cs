/*
 * Holds AWS access and secret keys, a session token and its expiration, an SQS queue URL and
 * region, and environment, merchant and queue identifiers, with no logic.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    using System;

    public class CognitoTokenMOD
    {
        public string AwsAccessKey { get; set; }
        public string AwsSecretKey { get; set; }
        public string Environment { get; set; }
        public string MerchantId { get; set; }
        public string AwsSessionToken { get; set; }
        public string AwsSqsUrl { get; set; }
        public string AwsSqsRegion { get; set; }
        public DateTime tokenExpiration { get; set; }
        public string QueueId { get; set; }
    }
}
