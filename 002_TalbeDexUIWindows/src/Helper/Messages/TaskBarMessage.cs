namespace TalbeDex.UI.Windows.Helper.Messages
{
    /// <summary>
    /// Asks the main window to show a balloon on the task bar icon.
    /// </summary>
    public class TaskBarMessage
    {
        public string Title { get; set; }

        public string Message { get; set; }
    }
}
