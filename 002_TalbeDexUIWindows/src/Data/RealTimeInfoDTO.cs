/*
 * Holds the reply of ITerminalREP.CheckRealTimeInfoAsync: remote version, auto-update URL, a
 * log-request flag and a request interval.
 */
namespace TalbeDex.UI.Windows.Data
{
    public class RealTimeInfoDTO
    {
        public string RemoteVersion { get; set; }
        public string AutoUpdateURL { get; set; }
        public bool IsLogRequested { get; set; }
        public double RequestInterval { get; set; }
    }
}
