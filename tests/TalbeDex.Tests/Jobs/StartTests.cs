using System;
using System.Collections.Generic;
using System.Linq;
using CommandLine;
using GalaSoft.MvvmLight.Ioc;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Helper;
using Xunit;

namespace TalbeDex.Tests.Jobs
{
    [Collection("api")]
    public class StartTests
    {
        // Registrations that can't resolve without WPF.
        static readonly Dictionary<string, string> NeedWpf = new Dictionary<string, string>
        {
            // MainVM's constructor builds the menu from HistoryVM.MainWindowHeader, which loads HistoryVM.
            ["INavigationFrame"] = "MainVM",
            // Its field _categoryComboBoxVisibility is a System.Windows.Visibility (PresentationCore).
            ["HistoryVM"] = "Visibility field",
            // The type itself does not load without PresentationFramework.
            ["SaleDialogsVM"] = "PresentationFramework",
        };

        private readonly ApiFixture _api;
        public StartTests(ApiFixture api) { _api = api; }

        [Fact]
        public void EveryRegistrationResolves()
        {
            _api.LogIn();
            Boot.Start();
            // As the first sale page's setup (NewSaleVM.SetupInitData) stores it; IIntegrator and the
            // dialogs that take it read it.
            new PropertiesHelper().Integrator = IntegratorEnum.SITEF;
            var failed = new List<string>();
            foreach (var r in Boot.Registered.Where(r => !NeedWpf.ContainsKey(r.Name)))
            {
                try
                {
                    if (r.Error != null) throw r.Error;
                    Assert.NotNull(SimpleIoc.Default.GetInstance(r.Service));
                }
                catch (Exception e) { failed.Add(r.Name + ": " + (e.InnerException ?? e).Message); }
            }
            Assert.True(failed.Count == 0, string.Join("\n", failed));
        }

        [Fact]
        public void CommandLine()
        {
            // As App.InitApp parses e.Args (the autostart Run value passes --background).
            CommandLineOptions Parse(params string[] args) =>
                (Parser.Default.ParseArguments<CommandLineOptions>(args) as Parsed<CommandLineOptions>)?.Value;
            Assert.True(Parse("--background").Background);
            Assert.False(Parse().Background);
        }
    }
}
