/*
 * Search filters for remote transactions: a date text and a client name.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class SearchRemoteTransactionMOD
    {
        public string Date { get; set; }
        public string ClientName { get; set; }
    }
}
