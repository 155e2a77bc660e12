/*
 * Reports whether the code runs inside the XAML designer by asking a new DependencyObject.
 */
using System.ComponentModel;
using System.Windows;

namespace TalbeDex.UI.Windows.Helper
{
    public static class DesignHelper
    {
        public static bool IsInDesignMode()
        {
            return DesignerProperties.GetIsInDesignMode(new DependencyObject());
        }
    }
}
