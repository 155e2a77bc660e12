/*
 * Holds one flag, AlwaysMinimize, which the constructor starts at false.
 */
namespace TalbeDex.UI.Windows.Helper
{
    public class AlwaysMinimizeSettings
    {
        public AlwaysMinimizeSettings()
        {
            this.AlwaysMinimize = false;
        }

        public bool AlwaysMinimize { get; set; }
    }
}
