// Stand-in for MahApps.Metro's ThemeManager: registers accent and app-theme dictionaries by name.
using System;
using System.Collections.Generic;
using System.Windows;

namespace MahApps.Metro
{
    public static class ThemeManager
    {
        private static readonly Dictionary<string, ResourceDictionary> _accents = new Dictionary<string, ResourceDictionary>();
        private static readonly Dictionary<string, ResourceDictionary> _appThemes = new Dictionary<string, ResourceDictionary>();

        /// <summary>Loads the accent dictionary at the address and keeps it under the name; false if the name is taken.</summary>
        public static bool AddAccent(string name, Uri resourceAddress)
        {
            return Add(_accents, name, resourceAddress);
        }

        /// <summary>Loads the theme dictionary at the address and keeps it under the name; false if the name is taken.</summary>
        public static bool AddAppTheme(string name, Uri resourceAddress)
        {
            return Add(_appThemes, name, resourceAddress);
        }

        private static bool Add(Dictionary<string, ResourceDictionary> registry, string name, Uri resourceAddress)
        {
            if (name == null) throw new ArgumentNullException(nameof(name));
            if (resourceAddress == null) throw new ArgumentNullException(nameof(resourceAddress));
            lock (registry)
            {
                if (registry.ContainsKey(name)) return false;
                registry[name] = new ResourceDictionary { Source = resourceAddress };
                return true;
            }
        }
    }
}
