/*
 * Async feedback for a Pix transaction's final state, given together with an Exception, or for a
 * transaction that never started.
 */
using TalbeDex.UI.Windows.Domain.Model;
using System;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Services
{
    public interface IShowPixTransactionFeedback
    {
        Task ShowPixTransactionFinalStatusFeedback(PixTransactionMOD transaction, Exception error);

        Task ShowPixTransactionNotStartedFeedback();
    }
}
