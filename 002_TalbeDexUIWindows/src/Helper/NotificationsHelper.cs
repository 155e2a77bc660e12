/*
 * Polls an Amazon SQS queue every ten seconds for remote-operation messages and stores each one in
 * the remote transaction buffer. Start creates the polling timer only when the user's functions
 * include the remote-operations code. Each tick does nothing without a session token; otherwise it
 * builds an SQS client from Cognito credentials if none exists, receives one message, buffers it
 * and deletes it from the queue. The client is shared across ticks and is cleared when AWS reports
 * an expired token. When access is refused, Stop drops both timer and client and the app restarts
 * to login.
 */
using Amazon.SQS;
using Amazon.SQS.Model;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper.Extensions;
using TalbeDex.UI.Windows.Services;
using TalbeDex.UI.Windows.Threading;
using TalbeDex.UI.Windows.ViewModel.Helpers;
using log4net;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Helper
{
    /// <summary>Class represents a notifications 'consumer'.</summary>
    public class NotificationsHelper
    {
        #region Variables

        /// <summary>
        /// This is the AWS error code that the retry filter treats as recoverable by building a new
        /// client.
        /// </summary>
        private const string AwsErrorCodeExpiredToken = "ExpiredToken";

        /// <summary>Represents a log4net logger.</summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// It is created during a tick when null and reused until the expired-token filter or Stop
        /// sets it back to null.
        /// </summary>
        private AmazonSQSClientWrapper _sqsClient;

        private SmartDispatcherTimer _timer;

        private readonly IAmazonCognitoREP _amazonCognitoREP;

        private readonly IRemoteTransactionBuffer _remoteTransactionBuffer;

        private readonly IPropertiesHelper _propertiesHelper;

        private readonly IAppRestartService _appRestartService;

        #endregion Variables

        #region Constructors

        public NotificationsHelper(IAmazonCognitoREP amazonCognitoREP, IRemoteTransactionBuffer remoteTransactionBuffer, IPropertiesHelper propertiesHelper, IAppRestartService appRestartService)
        {
            _amazonCognitoREP = amazonCognitoREP;
            _remoteTransactionBuffer = remoteTransactionBuffer;
            _propertiesHelper = propertiesHelper;
            _appRestartService = appRestartService;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// While a timer exists, calling Start again does nothing. If the function code is missing,
        /// no timer is made, and a later Start checks again.
        /// </summary>
        public void Start()
        {
            // Already started (we are considered singleton).
            if (_timer != null)
                return;

            if (_propertiesHelper.Functions.Any(function => function.Code == Enums.FunctionCodes.VerOperacoesRemotas))
            {
                _timer = new SmartDispatcherTimer
                {
                    Interval = TimeSpan.FromSeconds(10),
                    IsReentrant = false,
                    TickTask = this.ReceivePendingMessages
                };

                _timer.Start();
            }
        }

        /// <summary>
        /// Setting the timer to null lets a later Start create a new one. Clearing the client
        /// forces fresh credentials.
        /// </summary>
        private void Stop()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }

            _sqsClient = null;
        }

        private async Task<AmazonSQSClientWrapper> GetSqsClientAsync()
        {
            log.Debug("Getting cognito credentials ...");

            var tokenResponse = await _amazonCognitoREP.GetCognitoTokenAsync();
            // A failed token call, an expired session among them, reaches ReceivePendingMessages' catches.
            if (tokenResponse.Error != null)
                throw tokenResponse.Error;
            CognitoTokenMOD cognitoToken = tokenResponse.Response;

            log.Debug("Token expiration: " + cognitoToken.tokenExpiration);

            return AmazonSQSClientWrapper.CreateSQSClient(cognitoToken);
        }

        private async Task ReceivePendingMessages()
        {
            if (string.IsNullOrEmpty(_propertiesHelper.Token))
                return; // don't care about this if not logged in

            try
            {
                // The filter decides whether an AmazonSQSException is retried. Only ExpiredToken
                // returns true, after the client is dropped so that the next attempt fetches new
                // Cognito credentials.
                await AsyncUtils.ExecuteWithRetryAsync<AmazonSQSException>(async () =>
                {
                    if (_sqsClient == null)
                        _sqsClient = await GetSqsClientAsync();

                    // At most one message is handled per attempt, and a null result means nothing
                    // was received.
                    Message message = await _sqsClient.ReceiveLastMessageAsync();
                    if (message != null)
                        await HandleMessageAsync(message);
                }, exception =>
                {
                    if (exception.ErrorCode.Equals(AwsErrorCodeExpiredToken))
                    {
                        log.Info(exception.Message);
                        _sqsClient = null;
                        return true;
                    }

                    return false;
                });
            }
            catch (UnauthorizedAccessException ex)
            {
                // Refused access stops polling and sends the user back to login with the
                // session-expired message.
                log.Warn(ex);
                Stop();
                _appRestartService.RestartToLogin(AppRestartService.SessionExpiredMessageKey);
            }
            catch (Exception ex)
            {
                // Any other failure is logged here, including SQS errors the filter rejects, and
                // the timer is left running.
                log.Error(ex);
            }
        }

        private async Task HandleMessageAsync(Amazon.SQS.Model.Message message)
        {
            // We must notify the SQS queue we have completed processing the message.
            // In this way the message lock will be released.
            var deleteMessageRequest = new DeleteMessageRequest
            {
                QueueUrl = _sqsClient.QueueUrl,
                ReceiptHandle = message.ReceiptHandle
            };

            // If SaveOrUpdate throws, the delete below never runs and the message stays in the
            // queue.
            _remoteTransactionBuffer.SaveOrUpdate(new RemoteTransactionDataDTO
            {
                Message = message.Body,
                MessageId = message.MessageId,
                TerminalId = GetMessageAttributeValue(message.MessageAttributes, "TerminalId"),
                TransactionId = GetMessageAttributeValue(message.MessageAttributes, "RemoteTransactionId"),
                SenderEmail = GetMessageAttributeValue(message.MessageAttributes, "SenderEmail"),
                SenderTerminalId = GetMessageAttributeValue(message.MessageAttributes, "SenderTerminalId")
            });

            // The message is deleted from the queue only once it is stored in the buffer.
            await _sqsClient.DeleteMessageAsync(deleteMessageRequest);
        }

        private string GetMessageAttributeValue(System.Collections.Generic.Dictionary<string,MessageAttributeValue> messageAttributes , string key)
        {
            // A missing attribute gives null instead of throwing. For example, a message without
            // SenderEmail is stored with SenderEmail set to null.
            return messageAttributes.ContainsKey(key) ? messageAttributes[key].StringValue : null;
        }

        #endregion Methods
    }
}
