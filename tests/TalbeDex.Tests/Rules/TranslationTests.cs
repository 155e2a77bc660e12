/*
 * Checks that every localization key the UI assembly names resolves to some text. It loads the
 * assembly's types, finds the Localized*Resources classes and their ResourceManagers, then
 * collects two kinds of gap into one list: each member of an I18n-labelled enum whose message no
 * manager resolves, and each string property of those classes that yields null or whitespace. The
 * test passes only when that list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using Xunit;

namespace TalbeDex.Tests.Rules
{
    public class TranslationTests
    {
        [Fact]
        public void Every_key_the_program_names_has_a_text()
        {
            // The UI assembly's types that load without WPF.
            Type[] types;
            // GetTypes throws ReflectionTypeLoadException when some types can't load; its Types
            // array then has null in their places, so those are dropped and the rest are still
            // checked.
            try { types = typeof(TranslationHelper).Assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            const BindingFlags Static = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            // A class counts only when its name starts with Localized, ends with Resources, and it
            // sits in the Properties namespace.
            var resources = types.Where(t => t.Name.StartsWith("Localized") && t.Name.EndsWith("Resources") && t.Namespace == "TalbeDex.UI.Windows.Properties").ToList();
            // ResourceManager is a static property, hence GetValue(null).
            var managers = resources.Select(t => (ResourceManager)t.GetProperty("ResourceManager", Static).GetValue(null)).ToList();
            var missing = new List<string>();

            // Each member of an enum labelled by I18n attributes, with its attribute's message in a resource.
            foreach (var type in types.Where(t => t.IsEnum && t.GetFields().Any(f => f.IsDefined(typeof(I18nAttribute)))))
                foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    // GetFields with Static returns only the enum's members, not its instance
                    // value field; a member without the attribute yields a null key and is
                    // reported.
                    var key = field.GetCustomAttribute<I18nAttribute>()?.Message.ToString();
                    // A key is found if any one manager resolves it; gaps are named Enum.Member.
                    if (key == null || managers.All(m => m.GetString(key) == null)) missing.Add(type.Name + "." + field.Name);
                }
            // Each key a Localized*Resources class names, in its own .resx.
            foreach (var type in resources)
                foreach (var key in type.GetProperties(Static).Where(p => p.PropertyType == typeof(string)))
                    if (string.IsNullOrWhiteSpace((string)key.GetValue(null))) missing.Add(type.Name + "." + key.Name);

            // Gathering first gives one failure covering every gap rather than stopping at the
            // first.
            Assert.Empty(missing);
        }
    }
}
