// Stand-in for MahApps.Metro's IDialogCoordinator, DialogCoordinator and DialogParticipation:
// a view registers its view model (context) with DialogParticipation.Register, and the
// coordinator shows a view model's dialogs on the MetroWindow that hosts that view.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace MahApps.Metro.Controls.Dialogs
{
    public interface IDialogCoordinator
    {
        Task<MessageDialogResult> ShowMessageAsync(object context, string title, string message, MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null);

        Task ShowMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null);

        Task HideMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null);

        Task<TDialog> GetCurrentDialogAsync<TDialog>(object context) where TDialog : BaseMetroDialog;
    }

    public class DialogCoordinator : IDialogCoordinator
    {
        public static readonly IDialogCoordinator Instance = new DialogCoordinator();

        public Task<MessageDialogResult> ShowMessageAsync(object context, string title, string message, MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null)
        {
            return WindowOf(context).ShowMessageAsync(title, message, style, settings);
        }

        public Task ShowMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null)
        {
            return WindowOf(context).ShowMetroDialogAsync(dialog, settings);
        }

        public Task HideMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null)
        {
            return WindowOf(context).HideMetroDialogAsync(dialog, settings);
        }

        public Task<TDialog> GetCurrentDialogAsync<TDialog>(object context) where TDialog : BaseMetroDialog
        {
            return WindowOf(context).GetCurrentDialogAsync<TDialog>();
        }

        private static MetroWindow WindowOf(object context)
        {
            DependencyObject view = DialogParticipation.GetView(context);
            MetroWindow window = view.Dispatcher.Invoke(() => Window.GetWindow(view) as MetroWindow);
            if (window == null)
            {
                throw new InvalidOperationException("The view registered for this context is not in a MetroWindow.");
            }
            return window;
        }
    }

    public static class DialogParticipation
    {
        public static readonly DependencyProperty RegisterProperty =
            DependencyProperty.RegisterAttached("Register", typeof(object), typeof(DialogParticipation),
                new PropertyMetadata(null, OnRegisterChanged));

        private static readonly Dictionary<object, DependencyObject> _views = new Dictionary<object, DependencyObject>();

        public static void SetRegister(DependencyObject element, object context)
        {
            element.SetValue(RegisterProperty, context);
        }

        public static object GetRegister(DependencyObject element)
        {
            return element.GetValue(RegisterProperty);
        }

        internal static DependencyObject GetView(object context)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            lock (_views)
            {
                DependencyObject view;
                if (_views.TryGetValue(context, out view))
                {
                    return view;
                }
            }
            throw new InvalidOperationException("Context is not registered. Set DialogParticipation.Register on a view bound to it.");
        }

        private static void OnRegisterChanged(DependencyObject view, DependencyPropertyChangedEventArgs e)
        {
            lock (_views)
            {
                DependencyObject registered;
                if (e.OldValue != null && _views.TryGetValue(e.OldValue, out registered) && registered == view)
                {
                    _views.Remove(e.OldValue);
                }
                if (e.NewValue != null)
                {
                    _views[e.NewValue] = view;
                }
            }
        }
    }
}
