namespace TalbeDex.UI.Windows.Navigation
{
    /// <summary>
    /// Chooses whether navigating creates a view model or reuses one already navigated.
    /// </summary>
    public enum NavigationOptions
    {

        /// <summary>
        /// Gera uma nova instância do ViewModel ao navegar
        /// </summary>
        CreateInstance,

        /// <summary>
        /// Caso tenha uma ViewModel ja navegada, então essa refere instancia será usada em vez criar uma nova.
        /// Isso permite que a instancia do view mude sem ter um novo ViewModel.
        /// </summary>
        ReuseInstance
    }
}
