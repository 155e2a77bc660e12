/*
 * Code-behind for the about window: it builds the window's XAML content and then reports a view
 * hit labelled "Sobre" to analytics.
 */
using System.Windows;
using MahApps.Metro.Controls;
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Main
{
    public partial class AboutWindow
    {
        public AboutWindow()
        {
            InitializeComponent();
            AnalyticsLogger.SendAnalyticsViewHitAsync("Sobre");
        }
    }
}
