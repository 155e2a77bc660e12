/*
 * Search filters for revenues: date, revenue category and client name, all as text.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class SearchRevenueMOD 
    {
        public string Date { get; set; }
        public string RevenueCategory { get; set; }
        public string ClientName { get; set; }
    }
}
