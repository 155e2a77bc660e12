/*
 * Pairs a buffered transaction snapshot with a BufferType that tags it as Print or Close.
 */
using TalbeDex.UI.Windows.Helper.Enums;

namespace TalbeDex.UI.Windows.Data
{
    public class BufferDataDTO
    {
        public TransactionBufferDataDTO Transaction { get; set; }
        public BufferType BufferType { get; set; }
    }
}
