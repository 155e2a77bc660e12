/*
 * Resolves pending remote transactions asynchronously and provides an event-handler signature for
 * tray balloon clicks.
 */
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Services
{
    public interface IRemoteTransactionService
    {
        Task ResolvePendingRemoteTransactions();

        void OnTrayBalloonTipClick(object sender, System.EventArgs e);
    }
}
