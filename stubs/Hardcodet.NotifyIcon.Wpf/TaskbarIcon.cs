// Stand-in for Hardcodet.NotifyIcon.Wpf's TaskbarIcon: an icon in the notification area (over
// System.Windows.Forms.NotifyIcon) with left-click and balloon-tip-click events and balloon tips.
using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using Forms = System.Windows.Forms;

[assembly: XmlnsDefinition("http://www.hardcodet.net/taskbar", "Hardcodet.Wpf.TaskbarNotification")]

namespace Hardcodet.Wpf.TaskbarNotification
{
    public class TaskbarIcon : FrameworkElement, IDisposable
    {
        public static readonly RoutedEvent TrayLeftMouseUpEvent =
            EventManager.RegisterRoutedEvent("TrayLeftMouseUp", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TaskbarIcon));

        public static readonly RoutedEvent TrayBalloonTipClickedEvent =
            EventManager.RegisterRoutedEvent("TrayBalloonTipClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TaskbarIcon));

        /// <summary>The icon as an image resource (e.g. a pack URI to an .ico); sets Icon.</summary>
        public static readonly DependencyProperty IconSourceProperty =
            DependencyProperty.Register("IconSource", typeof(ImageSource), typeof(TaskbarIcon),
                new PropertyMetadata(null, (d, e) => ((TaskbarIcon)d).Icon = ToIcon((ImageSource)e.NewValue)));

        public static readonly DependencyProperty ToolTipTextProperty =
            DependencyProperty.Register("ToolTipText", typeof(string), typeof(TaskbarIcon),
                new PropertyMetadata(null, (d, e) => ((TaskbarIcon)d)._notifyIcon.Text = TrimToolTip((string)e.NewValue)));

        private readonly Forms.NotifyIcon _notifyIcon = new Forms.NotifyIcon();

        static TaskbarIcon()
        {
            VisibilityProperty.OverrideMetadata(typeof(TaskbarIcon),
                new FrameworkPropertyMetadata(Visibility.Visible, (d, e) => ((TaskbarIcon)d).UpdateVisible()));
        }

        public TaskbarIcon()
        {
            _notifyIcon.MouseUp += (sender, e) =>
            {
                if (e.Button == Forms.MouseButtons.Left)
                {
                    RaiseEvent(new RoutedEventArgs(TrayLeftMouseUpEvent, this));
                }
            };
            _notifyIcon.BalloonTipClicked += (sender, e) => RaiseEvent(new RoutedEventArgs(TrayBalloonTipClickedEvent, this));
        }

        public event RoutedEventHandler TrayLeftMouseUp
        {
            add { AddHandler(TrayLeftMouseUpEvent, value); }
            remove { RemoveHandler(TrayLeftMouseUpEvent, value); }
        }

        public event RoutedEventHandler TrayBalloonTipClicked
        {
            add { AddHandler(TrayBalloonTipClickedEvent, value); }
            remove { RemoveHandler(TrayBalloonTipClickedEvent, value); }
        }

        public ImageSource IconSource
        {
            get { return (ImageSource)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }

        public string ToolTipText
        {
            get { return (string)GetValue(ToolTipTextProperty); }
            set { SetValue(ToolTipTextProperty, value); }
        }

        /// <summary>The icon shown in the notification area; none is shown while it is null.</summary>
        public Icon Icon
        {
            get { return _notifyIcon.Icon; }
            set
            {
                _notifyIcon.Icon = value;
                UpdateVisible();
            }
        }

        /// <summary>Shows a balloon tip over the icon; the icon must be given.</summary>
        public void ShowBalloonTip(string title, string message, Icon customIcon, bool largeIcon = false)
        {
            if (customIcon == null) throw new ArgumentNullException(nameof(customIcon));
            _notifyIcon.BalloonTipTitle = title ?? string.Empty;
            _notifyIcon.BalloonTipText = string.IsNullOrEmpty(message) ? " " : message;
            _notifyIcon.BalloonTipIcon = Forms.ToolTipIcon.None;
            _notifyIcon.ShowBalloonTip(10000);
        }

        /// <summary>Takes down the balloon tip being shown, if any.</summary>
        public void HideBalloonTip()
        {
            if (_notifyIcon.Visible)
            {
                _notifyIcon.Visible = false;
                _notifyIcon.Visible = true;
            }
        }

        /// <summary>Removes the icon from the notification area.</summary>
        public void Dispose()
        {
            _notifyIcon.Visible = false;
            _notifyIcon.Dispose();
        }

        private void UpdateVisible()
        {
            _notifyIcon.Visible = Visibility == Visibility.Visible && _notifyIcon.Icon != null;
        }

        private static string TrimToolTip(string text)
        {
            // The notification area takes at most 127 characters.
            return text != null && text.Length > 127 ? text.Substring(0, 127) : text;
        }

        private static Icon ToIcon(ImageSource source)
        {
            if (source == null)
            {
                return null;
            }
            var uri = new Uri(source.ToString(), UriKind.RelativeOrAbsolute);
            if (uri.IsAbsoluteUri && uri.IsFile)
            {
                return new Icon(uri.LocalPath);
            }
            using (Stream stream = Application.GetResourceStream(uri).Stream)
            {
                return new Icon(stream);
            }
        }
    }
}
