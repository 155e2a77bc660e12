using System.Collections.Generic;
using TalbeDex.UI.Windows.Data;

namespace TalbeDex.UI.Windows.ViewModel.Helpers
{
    /// <summary>
    /// Local buffer for remote sales, keyed by transaction id.
    /// </summary>
    public interface IRemoteTransactionBuffer
    {
        void SaveOrUpdate(RemoteTransactionDataDTO transaction);

        void Delete(string transactionId);

        /// <summary>
        /// Returns the buffered remote sales.
        /// </summary>
        List<RemoteTransactionDataDTO> GetList();
    }

}
