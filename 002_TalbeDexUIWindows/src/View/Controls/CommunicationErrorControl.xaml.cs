/*
 * Defines a user control with two bindable dependency properties, a string error message and a
 * retry command, whose values the host sets or binds.
 */
namespace TalbeDex.UI.Windows.View.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for CommunicationErrorControl.xaml
    /// </summary>
    public partial class CommunicationErrorControl : UserControl
    {
        /// <summary>
        /// Registered without metadata, so both values default to null until something sets or
        /// binds them.
        /// </summary>
        public static DependencyProperty ErrorMessageProperty = DependencyProperty.Register("ErrorMessage", typeof(string), typeof(CommunicationErrorControl));
        public static DependencyProperty TryAgainCommandProperty = DependencyProperty.Register("TryAgainCommand", typeof(ICommand), typeof(CommunicationErrorControl));

        /// <summary>
        /// WPF bindings reach the registered property directly, not through this wrapper, so the
        /// wrapper should only forward to GetValue and SetValue.
        /// </summary>
        public ICommand TryAgainCommand
        {
            get { return (ICommand)GetValue(TryAgainCommandProperty); }
            set { SetValue(TryAgainCommandProperty, value); }
        }

        public string ErrorMessage
        {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }
        public CommunicationErrorControl()
        {
            InitializeComponent();
        }
    }
}
