using System.Windows;

namespace TalbeDex.UI.Windows.Helper
{
    /// <summary>
    /// Auxiliary class for switch between states in xaml.
    /// </summary>
    public class StateHelper : DependencyObject
    {
        /// <summary>
        /// DependencyProperty to the use to call ViewState for xaml.
        /// </summary>
        public static readonly DependencyProperty ViewStateProperty =
            DependencyProperty.RegisterAttached( "ViewState", typeof( string ), typeof( StateHelper ), new PropertyMetadata(
                    ( target, args ) =>
                    {
                        // Non-FrameworkElement targets and a null state are ignored, so clearing
                        // the property leaves the current visual state in place.
                        var fe = target as FrameworkElement;

                        if( fe == null || args.NewValue == null )
                            return;

                        // Transitions are used. GoToElementState looks for states defined on the
                        // element itself rather than in its control template.
                        VisualStateManager.GoToElementState( fe, ( string )args.NewValue, true );
                    } ) );

        /// <summary>
        /// Gets the actual view state instance.
        /// </summary>
        /// <param name="obj">Current view element.</param>
        /// <returns>Current state.</returns>
        public static string GetViewState( DependencyObject obj )
        {
            return (string)obj.GetValue( ViewStateProperty );
        }

        /// <summary>
        /// Sets the view state in for xaml.
        /// </summary>
        /// <param name="obj">Current view element.</param>
        /// <param name="value">Value to be changed.</param>
        public static void SetViewState( DependencyObject obj, string value )
        {
            obj.SetValue( ViewStateProperty, value );
        }
    }
}
