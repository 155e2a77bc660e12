/*
 * Moves keyboard focus to the element the IFocusable exposes: every time the control loads, and on
 * the first layout update that finds the element set.
 */
using TalbeDex.UI.Windows.Helper.Interfaces;
using System;
using System.Windows;

namespace TalbeDex.UI.Windows.Handlers
{
    internal class FocusOnLayoutUpdateHandler
    {
        IFocusable Focusable;
        /// <summary>
        /// Set after the first focus made from a layout update, so later layout passes never take
        /// focus back; OnLoaded ignores it.
        /// </summary>
        bool _layoutUpdated;

        public FocusOnLayoutUpdateHandler(IFocusable focusable)
        {
            Focusable = focusable;
        }

        public void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (Focusable.FocusElement != null)
            {
                Focusable.FocusElement.Focus();
            }
        }

        public void OnLayoutUpdate(object sender, EventArgs e)
        {
            if (!_layoutUpdated && Focusable.FocusElement != null)
            {
                Focusable.FocusElement.Focus();
                _layoutUpdated = true;
            }
        }
    }
}
