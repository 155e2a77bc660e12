// Stand-in for MahApps.Metro's MetroWindow: a Window whose template adds a flyout layer and a
// dialog layer over its content; DialogManager shows dialogs in that layer.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
        internal const string DialogContainerName = "PART_MetroActiveDialogContainer";

        public static readonly DependencyProperty FlyoutsProperty =
            DependencyProperty.Register("Flyouts", typeof(FlyoutsControl), typeof(MetroWindow));

        public MetroWindow()
        {
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            border.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));

            var layers = new FrameworkElementFactory(typeof(Grid));
            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            layers.AppendChild(content);

            var flyouts = new FrameworkElementFactory(typeof(ContentPresenter));
            flyouts.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(FlyoutsProperty));
            layers.AppendChild(flyouts);

            // Shown dialogs are children of this grid; its dimmed background keeps the content
            // below from being clicked while a dialog is open.
            var dialogs = new FrameworkElementFactory(typeof(Grid), DialogContainerName);
            dialogs.SetValue(Panel.BackgroundProperty, new SolidColorBrush(Color.FromArgb(0x99, 0, 0, 0)));
            dialogs.SetValue(VisibilityProperty, Visibility.Collapsed);
            layers.AppendChild(dialogs);

            var decorator = new FrameworkElementFactory(typeof(AdornerDecorator));
            decorator.AppendChild(layers);
            border.AppendChild(decorator);

            Template = new ControlTemplate(typeof(MetroWindow)) { VisualTree = border };
        }

        /// <summary>The flyouts shown over the window's content.</summary>
        public FlyoutsControl Flyouts
        {
            get { return (FlyoutsControl)GetValue(FlyoutsProperty); }
            set { SetValue(FlyoutsProperty, value); }
        }

        /// <summary>The layer that holds the dialogs shown on this window.</summary>
        internal Grid DialogContainer
        {
            get
            {
                ApplyTemplate();
                return (Grid)Template.FindName(DialogContainerName, this);
            }
        }
    }
}
