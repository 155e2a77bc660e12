// Stand-in for MahApps.Metro's BaseMetroDialog and CustomDialog: a titled content panel that
// DialogManager places in a MetroWindow's dialog layer.
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace MahApps.Metro.Controls.Dialogs
{
    public abstract class BaseMetroDialog : ContentControl
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(BaseMetroDialog));

        static BaseMetroDialog()
        {
            BackgroundProperty.OverrideMetadata(typeof(BaseMetroDialog), new FrameworkPropertyMetadata(SystemColors.WindowBrush));
            ForegroundProperty.OverrideMetadata(typeof(BaseMetroDialog),
                new FrameworkPropertyMetadata(SystemColors.WindowTextBrush, FrameworkPropertyMetadataOptions.Inherits));
        }

        protected BaseMetroDialog()
        {
            var title = new FrameworkElementFactory(typeof(TextBlock));
            title.SetValue(TextBlock.TextProperty, new TemplateBindingExtension(TitleProperty));
            title.SetValue(TextElement.FontSizeProperty, 26.0);
            title.SetValue(MarginProperty, new Thickness(0, 0, 0, 10));
            title.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);

            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(MarginProperty, new Thickness(20));
            panel.AppendChild(title);
            panel.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));

            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.AppendChild(panel);

            Template = new ControlTemplate(typeof(BaseMetroDialog)) { VisualTree = border };
            VerticalAlignment = VerticalAlignment.Center;
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>Completes once the dialog has been taken out of the window (hidden).</summary>
        public Task WaitUntilUnloadedAsync()
        {
            var unloaded = new TaskCompletionSource<object>();
            if (!IsLoaded)
            {
                unloaded.SetResult(null);
                return unloaded.Task;
            }
            RoutedEventHandler handler = null;
            handler = (sender, e) =>
            {
                Unloaded -= handler;
                unloaded.TrySetResult(null);
            };
            Unloaded += handler;
            return unloaded.Task;
        }

        /// <summary>Completes once the dialog is loaded in the window.</summary>
        internal Task WaitUntilLoadedAsync()
        {
            var loaded = new TaskCompletionSource<object>();
            if (IsLoaded)
            {
                loaded.SetResult(null);
                return loaded.Task;
            }
            RoutedEventHandler handler = null;
            handler = (sender, e) =>
            {
                Loaded -= handler;
                loaded.TrySetResult(null);
            };
            Loaded += handler;
            return loaded.Task;
        }
    }

    /// <summary>A dialog whose content is given by its user.</summary>
    public class CustomDialog : BaseMetroDialog
    {
    }
}
