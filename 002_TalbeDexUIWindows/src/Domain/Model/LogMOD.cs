namespace TalbeDex.UI.Windows.Domain.Model
{
    /// <summary>
    /// LogMOD - Defines all information of an Log Model.
    /// </summary>
    public class LogMOD
    {
        public string Date { get; set; }
        /// <summary>
        /// Level is a plain int, and Date is a string rather than a DateTime.
        /// </summary>
        public int Level { get; set; }
        public string Logger { get; set; }
        public string UserName { get; set; }
        public string Message { get; set; }
        public string StackTrace { get; set; }
    }
}
