/*
 * Each constant has the same value as its namesake in HistoryWindowStates, so a state string can
 * be used interchangeably between the two classes.
 */
namespace TalbeDex.UI.Windows.ViewModel.Modules.History
{
    /// <summary>
    /// View state names of the remote transactions screen.
    /// </summary>
    public static class RemoteTransactionWindowStates
    {
        public const string Normal = "NORMAL";
        public const string Busy = "BUSY";
        public const string UpdatingGrid = "UPDATINGGRID";
        public const string GridLimit = "GRIDLIMIT";
        public const string NoResultsGrid = "NORESULTSGRID";
        public const string Error = "ERROR";
        /// <summary>
        /// Default is NORMAL, not a state of its own.
        /// </summary>
        public const string Default = "NORMAL";
    }
}
