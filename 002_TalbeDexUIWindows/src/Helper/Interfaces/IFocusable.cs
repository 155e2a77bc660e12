/*
 * Exposes the WPF element that should receive focus for an implementing view or control.
 */
using System.Windows;

namespace TalbeDex.UI.Windows.Helper.Interfaces
{
    internal interface IFocusable
    {
        UIElement FocusElement { get; }
    }
}
