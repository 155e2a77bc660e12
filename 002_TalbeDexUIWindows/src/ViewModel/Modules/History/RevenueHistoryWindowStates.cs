/*
 * Revenue history state strings, equal one for one to HistoryWindowStates; Default is the NORMAL
 * string again rather than a separate state.
 */
namespace TalbeDex.UI.Windows.ViewModel.Modules.History
{
    public static class RevenueHistoryWindowStates
    {
        public const string Normal = "NORMAL";
        public const string Busy = "BUSY";
        public const string UpdatingGrid = "UPDATINGGRID";
        public const string GridLimit = "GRIDLIMIT";
        public const string NoResultsGrid = "NORESULTSGRID";
        public const string Error = "ERROR";
        public const string Default = "NORMAL";
    }
}
