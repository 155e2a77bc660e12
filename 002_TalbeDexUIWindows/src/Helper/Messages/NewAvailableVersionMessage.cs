namespace TalbeDex.UI.Windows.Helper.Messages
{
    /// <summary>
    /// Sent when a new version has been installed and takes effect on restart.
    /// </summary>
    public class NewAvailableVersionMessage
    {
    }
}
