// Stand-in for MahApps.Metro's Flyout, Position and FlyoutsControl: a panel docked to one side of
// its container, shown while IsOpen is true, with a header and a close button.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace MahApps.Metro.Controls
{
    public enum Position
    {
        Left,
        Right,
        Top,
        Bottom
    }

    public class Flyout : HeaderedContentControl
    {
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(Flyout),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOpenChanged));

        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.Register("Position", typeof(Position), typeof(Flyout),
                new PropertyMetadata(Position.Left, (d, e) => ((Flyout)d).ApplyPosition()));

        public static readonly RoutedEvent ClosingFinishedEvent =
            EventManager.RegisterRoutedEvent("ClosingFinished", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Flyout));

        static Flyout()
        {
            BackgroundProperty.OverrideMetadata(typeof(Flyout), new FrameworkPropertyMetadata(SystemColors.WindowBrush));
        }

        public Flyout()
        {
            var closeButton = new FrameworkElementFactory(typeof(Button));
            closeButton.SetValue(ContentProperty, "\u2715");
            closeButton.SetValue(DockPanel.DockProperty, Dock.Right);
            closeButton.SetValue(MarginProperty, new Thickness(4));
            closeButton.AddHandler(Button.ClickEvent, new RoutedEventHandler((s, e) => IsOpen = false));

            var header = new FrameworkElementFactory(typeof(ContentPresenter));
            header.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(HeaderProperty));
            header.SetValue(TextElement.FontSizeProperty, 20.0);
            header.SetValue(MarginProperty, new Thickness(10, 4, 4, 4));
            header.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);

            var headerRow = new FrameworkElementFactory(typeof(DockPanel));
            headerRow.SetValue(DockPanel.DockProperty, Dock.Top);
            headerRow.AppendChild(closeButton);
            headerRow.AppendChild(header);

            var body = new FrameworkElementFactory(typeof(ContentPresenter));

            var panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(headerRow);
            panel.AppendChild(body);

            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.AppendChild(panel);

            Template = new ControlTemplate(typeof(Flyout)) { VisualTree = border };
            Visibility = Visibility.Collapsed;
            ApplyPosition();
        }

        /// <summary>Raised each time the flyout closes.</summary>
        public event RoutedEventHandler ClosingFinished
        {
            add { AddHandler(ClosingFinishedEvent, value); }
            remove { RemoveHandler(ClosingFinishedEvent, value); }
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public Position Position
        {
            get { return (Position)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var flyout = (Flyout)d;
            bool open = (bool)e.NewValue;
            flyout.Visibility = open ? Visibility.Visible : Visibility.Collapsed;
            if (!open)
            {
                // This is raised at once when IsOpen becomes false, with no closing animation,
                // whereas MahApps raises it after its close animation ends.
                flyout.RaiseEvent(new RoutedEventArgs(ClosingFinishedEvent, flyout));
            }
        }

        private void ApplyPosition()
        {
            switch (Position)
            {
                case Position.Left:
                case Position.Right:
                    HorizontalAlignment = Position == Position.Left ? HorizontalAlignment.Left : HorizontalAlignment.Right;
                    VerticalAlignment = VerticalAlignment.Stretch;
                    break;
                default:
                    HorizontalAlignment = HorizontalAlignment.Stretch;
                    VerticalAlignment = Position == Position.Top ? VerticalAlignment.Top : VerticalAlignment.Bottom;
                    break;
            }
        }
    }

    /// <summary>Holds flyouts on top of each other, each docked by its own Position.</summary>
    public class FlyoutsControl : ItemsControl
    {
        public FlyoutsControl()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(Grid)));
        }
    }
}
