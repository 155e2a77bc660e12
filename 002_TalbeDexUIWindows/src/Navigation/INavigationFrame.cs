/*
 * Holds the view model currently shown; the property is settable, so it can be replaced.
 */
namespace TalbeDex.UI.Windows.Navigation
{
    public interface INavigationFrame
    {
        NavigableViewModel CurrentViewModel { get; set; }
    }
}
