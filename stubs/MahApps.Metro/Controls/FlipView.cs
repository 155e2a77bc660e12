// Stand-in for MahApps.Metro's FlipView: a selector that shows only its selected item, stepped
// with GoBack/GoForward.
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MahApps.Metro.Controls
{
    public class FlipView : Selector
    {
        public FlipView()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(Grid)));
            // Every item sits in the same grid cell; all but the selected one are collapsed.
            var containerStyle = new Style(typeof(FrameworkElement));
            var unselected = new Trigger { Property = IsSelectedProperty, Value = false };
            unselected.Setters.Add(new Setter(VisibilityProperty, Visibility.Collapsed));
            containerStyle.Triggers.Add(unselected);
            ItemContainerStyle = containerStyle;
        }

        /// <summary>Shows the previous item, if any.</summary>
        public void GoBack()
        {
            if (SelectedIndex > 0)
            {
                SelectedIndex--;
            }
        }

        /// <summary>Shows the next item, if any.</summary>
        public void GoForward()
        {
            if (SelectedIndex < Items.Count - 1)
            {
                SelectedIndex++;
            }
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            if (SelectedIndex < 0 && Items.Count > 0)
            {
                SelectedIndex = 0;
            }
        }
    }
}
