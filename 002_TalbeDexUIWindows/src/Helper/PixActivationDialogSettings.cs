/*
 * Holds one flag, HasSeenActivationDialog, which is false until set.
 */
namespace TalbeDex.UI.Windows.Helper
{
    public class PixActivationDialogSettings
    {
        public bool HasSeenActivationDialog { get; set; }
    }
}
