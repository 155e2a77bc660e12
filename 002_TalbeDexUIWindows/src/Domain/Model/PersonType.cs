namespace TalbeDex.UI.Windows.Domain.Model
{
    /// <summary>
    /// Codes of SettingsMOD.PersonType, the merchant's person type sent at login.
    /// </summary>
    public static class PersonType
    {
        /// <summary>
        /// A natural person ("pessoa fisica").
        /// </summary>
        public const string Person = "F";
    }
}
