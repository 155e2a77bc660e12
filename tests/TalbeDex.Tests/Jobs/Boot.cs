using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using TalbeDex.Integrator;
using TalbeDex.UI.Windows.ViewModel;

namespace TalbeDex.Tests.Jobs
{
    /// <summary>
    /// Makes the container as ViewModelLocator's constructor does, registration by registration as
    /// written there. The constructor itself can't run without WPF: compiling it loads every type it
    /// registers, HistoryVM included.
    /// </summary>
    static class Boot
    {
        static readonly MethodInfo RegisterOne = typeof(SimpleIoc).GetMethods().First(m => m.Name == "Register" && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 0);
        static readonly MethodInfo RegisterTwo = typeof(SimpleIoc).GetMethods().First(m => m.Name == "Register" && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 0);

        /// <summary>Each registration: its name, its service type, or the error that stopped it.</summary>
        public static List<(string Name, Type Service, Exception Error)> Registered { get; } = new List<(string, Type, Exception)>();

        public static void Start()
        {
            // The async void commands then go on on the thread pool while a test waits; xunit's context
            // would queue them behind the waiting test.
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            SimpleIoc.Default.Reset();
            Registered.Clear();
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "TalbeDex.sln"))) dir = dir.Parent;
            string src = File.ReadAllText(Path.Combine(dir.FullName, "002_TalbeDexUIWindows/src/ViewModel/ViewModelLocator.cs"));
            var namespaces = Regex.Matches(src, @"using (TalbeDex[\w.]*);").Select(m => m.Groups[1].Value).Append(typeof(ViewModelLocator).Namespace).ToList();
            foreach (Match m in Regex.Matches(src, @"SimpleIoc\.Default\.Register<(\w+)(?:, (\w+))?>\((true)?\);"))
            {
                string name = m.Groups[1].Value;
                Type service = null;
                try
                {
                    service = Find(namespaces, name);
                    Type impl = m.Groups[2].Success ? Find(namespaces, m.Groups[2].Value) : service;
                    (m.Groups[2].Success ? RegisterTwo.MakeGenericMethod(service, impl) : RegisterOne.MakeGenericMethod(service)).Invoke(SimpleIoc.Default, null);
                    if (m.Groups[3].Success) SimpleIoc.Default.GetInstance(service);
                    Registered.Add((name, service, null));
                }
                catch (Exception e) { Registered.Add((name, service, e.InnerException ?? e)); }
            }
            // The IIntegrator factory, the locator's own lambda.
            var factory = typeof(ViewModelLocator).GetNestedTypes(BindingFlags.NonPublic).SelectMany(t => t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
                .Single(mi => mi.ReturnType == typeof(IIntegrator));
            var closure = factory.DeclaringType.GetField("<>9", BindingFlags.Static | BindingFlags.Public).GetValue(null);
            SimpleIoc.Default.Register((Func<IIntegrator>)factory.CreateDelegate(typeof(Func<IIntegrator>), closure));
            Registered.Add(("IIntegrator", typeof(IIntegrator), null));
        }

        /// <summary>Waits for what an async void command started.</summary>
        public static void Until(Func<bool> done, string what)
        {
            var end = DateTime.Now.AddSeconds(15);
            while (!done())
            {
                Xunit.Assert.True(DateTime.Now < end, "timed out: " + what);
                System.Threading.Thread.Sleep(20);
            }
        }

        static Type Find(List<string> namespaces, string name)
        {
            foreach (var asm in new[] { typeof(ViewModelLocator).Assembly, typeof(IIntegrator).Assembly })
                foreach (var ns in namespaces)
                {
                    // Throws the load error of a type that is there but can't load.
                    try { return asm.GetType(ns + "." + name, true); }
                    catch (TypeLoadException e) when (e.TypeName == ns + "." + name) { }
                }
            throw new TypeLoadException(name + " not found");
        }
    }
}
