/*
 * Transaction buffer store: save or update by BufferType, delete by transaction number, resolve
 * pendencies asynchronously into a list, and get a record's message.
 */
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Helper.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.ViewModel.Helpers
{
    public interface IOfflineBuffer
    {
        void SaveOrUpdate(TransactionBufferDataDTO transaction, BufferType bufferType);

        void Delete(string transactionNumber);

        Task<List<TransactionBufferDataDTO>> ResolvePendencies();

        string Message(TransactionBufferDataDTO transaction);
    }

}
