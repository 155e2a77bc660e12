/*
 * Only NORMAL and BUSY, with Default set to NORMAL.
 */
namespace TalbeDex.UI.Windows.ViewModel.Modules.Main
{
    public static class HomeWindowStates
    {
        public const string Normal = "NORMAL";
        public const string Busy = "BUSY";
        public const string Default = "NORMAL";
    }
}
