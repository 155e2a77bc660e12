// Stand-in for MahApps.Metro's ThemeManager: loads the accent and app-theme dictionaries the
// program adds by name (nothing reads them back).
using System;
using System.Windows;

namespace MahApps.Metro
{
    public static class ThemeManager
    {
        /// <summary>Loads the accent dictionary at the address.</summary>
        public static void AddAccent(string name, Uri resourceAddress)
        {
            new ResourceDictionary { Source = resourceAddress };
        }

        /// <summary>Loads the theme dictionary at the address.</summary>
        public static void AddAppTheme(string name, Uri resourceAddress)
        {
            new ResourceDictionary { Source = resourceAddress };
        }
    }
}
