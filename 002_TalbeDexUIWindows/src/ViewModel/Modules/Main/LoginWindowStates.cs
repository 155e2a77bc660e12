/*
 * Mixed-case strings, such as Normal rather than NORMAL, unlike the other state classes; Default
 * is Normal.
 */
namespace TalbeDex.UI.Windows.ViewModel.Modules.Main
{
    public static class LoginWindowStates
    {
        public const string Normal = "Normal";
        public const string Busy = "Busy";
        public const string Error = "Error";
        public const string Default = "Normal";
    }
}
