using System.Collections.Generic;
using TalbeDex.UI.Windows.Data;

namespace TalbeDex.UI.Windows.ViewModel.Helpers
{
    /// <summary>
    /// Local buffer for remote sales, keyed by message id.
    /// </summary>
    public interface IRemoteTransactionBuffer
    {
        void SaveOrUpdate(RemoteTransactionDataDTO transaction);

        void Delete(string messageId);

        /// <summary>
        /// Returns the buffered remote sales.
        /// </summary>
        List<RemoteTransactionDataDTO> GetList();
    }

}
