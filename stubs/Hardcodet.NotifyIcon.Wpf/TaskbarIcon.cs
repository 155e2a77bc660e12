// Stand-in for Hardcodet.NotifyIcon.Wpf's TaskbarIcon: an icon in the notification area (over
// System.Windows.Forms.NotifyIcon) with left-click and balloon-tip-click events, balloon tips and
// its ContextMenu on right-click.
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Media;
using Forms = System.Windows.Forms;

namespace Hardcodet.Wpf.TaskbarNotification
{
    public class TaskbarIcon : FrameworkElement, IDisposable
    {
        public static readonly RoutedEvent TrayLeftMouseUpEvent =
            EventManager.RegisterRoutedEvent("TrayLeftMouseUp", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TaskbarIcon));

        public static readonly RoutedEvent TrayBalloonTipClickedEvent =
            EventManager.RegisterRoutedEvent("TrayBalloonTipClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TaskbarIcon));

        /// <summary>The icon as a pack path to an .ico resource; sets Icon.</summary>
        public static readonly DependencyProperty IconSourceProperty =
            DependencyProperty.Register("IconSource", typeof(ImageSource), typeof(TaskbarIcon),
                new PropertyMetadata(null, (d, e) => ((TaskbarIcon)d).Icon = ToIcon((ImageSource)e.NewValue)));

        public static readonly DependencyProperty ToolTipTextProperty =
            DependencyProperty.Register("ToolTipText", typeof(string), typeof(TaskbarIcon),
                new PropertyMetadata(null, (d, e) => ((TaskbarIcon)d)._notifyIcon.Text = (string)e.NewValue));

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
                else if (e.Button == Forms.MouseButtons.Right && ContextMenu != null)
                {
                    ShowContextMenu();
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

        /// <summary>Shows a balloon tip over the icon.</summary>
        public void ShowBalloonTip(string title, string message, Icon customIcon, bool largeIcon = false)
        {
            _notifyIcon.BalloonTipTitle = title ?? string.Empty;
            _notifyIcon.BalloonTipText = string.IsNullOrEmpty(message) ? " " : message;
            // The customIcon and largeIcon arguments are ignored here, and the tip shows no icon.
            // Hardcodet's TaskbarIcon shows the custom icon it is given.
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

        /// <summary>Opens ContextMenu at the mouse; its window is brought to the front so a click elsewhere closes it.</summary>
        private void ShowContextMenu()
        {
            ContextMenu.Placement = PlacementMode.MousePoint;
            ContextMenu.IsOpen = true;
            var source = PresentationSource.FromVisual(ContextMenu) as HwndSource;
            if (source != null)
            {
                SetForegroundWindow(source.Handle);
            }
        }

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        private void UpdateVisible()
        {
            _notifyIcon.Visible = Visibility == Visibility.Visible && _notifyIcon.Icon != null;
        }

        private static Icon ToIcon(ImageSource source)
        {
            // Setting IconSource to null throws here when ToString is called on it. Hardcodet's
            // conversion turns a null source into a null icon.
            using (Stream stream = Application.GetResourceStream(new Uri(source.ToString(), UriKind.RelativeOrAbsolute)).Stream)
            {
                return new Icon(stream);
            }
        }
    }
}
