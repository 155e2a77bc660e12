namespace TalbeDex.UI.Windows.Navigation
{
    /// <summary>
    /// TopLevel views cannot be reached from other views.
    /// </summary>
    public enum NavigationPageType
    {
        /// <summary>
        /// É uma view em que pode navegar para outras.
        /// </summary>
        Common,

        /// <summary>
        /// É uma view em que nenhuma outra pode ter acesso
        /// </summary>
        TopLevel
    }
}
