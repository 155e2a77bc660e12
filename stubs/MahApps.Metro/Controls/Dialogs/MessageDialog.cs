// Stand-in for MahApps.Metro's message dialog types: MessageDialogResult, MessageDialogStyle and
// MetroDialogSettings.
namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>The button pressed on a message dialog.</summary>
    public enum MessageDialogResult
    {
        Canceled = -1,
        Negative = 0,
        Affirmative = 1,
        FirstAuxiliary = 2
    }

    /// <summary>Which buttons a message dialog shows.</summary>
    public enum MessageDialogStyle
    {
        Affirmative = 0,
        AffirmativeAndNegative = 1,
        AffirmativeAndNegativeAndSingleAuxiliary = 2
    }

    /// <summary>Button texts of a message dialog.</summary>
    public class MetroDialogSettings
    {
        public string AffirmativeButtonText { get; set; } = "OK";

        public string NegativeButtonText { get; set; } = "Cancel";

        public string FirstAuxiliaryButtonText { get; set; } = "Other";
    }
}
