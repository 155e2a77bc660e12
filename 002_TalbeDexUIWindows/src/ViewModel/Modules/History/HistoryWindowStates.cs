/*
 * State name strings for a history screen; Default holds the same string as Normal, so seven
 * constants give six distinct states.
 */
namespace TalbeDex.UI.Windows.ViewModel.Modules.History
{
    public static class HistoryWindowStates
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
