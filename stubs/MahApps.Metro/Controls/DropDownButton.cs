// Stand-in for MahApps.Metro's DropDownButton: a button that opens a menu of its items.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MahApps.Metro.Controls
{
    public class DropDownButton : ItemsControl
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(DropDownButton));

        public DropDownButton()
        {
            var button = new FrameworkElementFactory(typeof(Button));
            button.SetValue(ContentControl.ContentProperty, new TemplateBindingExtension(ContentProperty));
            button.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) => OpenMenu()));
            Template = new ControlTemplate(typeof(DropDownButton)) { VisualTree = button };
        }

        /// <summary>What the button shows.</summary>
        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        private void OpenMenu()
        {
            // The menu takes the items with this control's display path, item template and item
            // container style (e.g. a MenuItem style binding Command).
            var menu = new ContextMenu
            {
                ItemsSource = ItemsSource ?? Items,
                DisplayMemberPath = DisplayMemberPath,
                ItemTemplate = ItemTemplate,
                ItemContainerStyle = ItemContainerStyle,
                PlacementTarget = this,
                Placement = PlacementMode.Bottom
            };
            menu.IsOpen = true;
        }
    }
}
