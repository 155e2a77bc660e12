/*
 * Polls a Pix transaction's status by id, reports through IShowPixTransactionFeedback, and stops
 * polling; both operations return tasks.
 */
using TalbeDex.UI.Windows.Domain.Model;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Services
{
    public interface IPixTransactionStatusService
    {
        Task PollPixTransactionStatus(string id, IShowPixTransactionFeedback showPixTransactionFeedback);

        Task StopPollPixTransactionStatus();
    }
}
