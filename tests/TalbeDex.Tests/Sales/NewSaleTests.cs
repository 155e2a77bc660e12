/*
 * Checks that NewSaleVM's setup copes when the server's setup data has no category-3 revenue
 * configuration. It removes that entry from the fixture's setup, fetches setup as the app does,
 * and calls the private SetupInitData by reflection. The entry is put back in finally because the
 * setup data is shared by the whole "api" collection.
 */
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.ViewModel.Helpers;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using Xunit;
using static TalbeDex.Tests.Sales.Program;

namespace TalbeDex.Tests.Sales
{
    /// <summary>The sale page's setup step.</summary>
    [Collection("api")]
    public class NewSaleTests
    {
        readonly ApiFixture _api;
        public NewSaleTests(ApiFixture api) { _api = api; }

        [Fact] // no category-3 revenue configuration
        public void OpensWithoutCategory3RevenueConfig()
        {
            Start(_api);
            var configs = _api.Store.Setup["RevenueConfigs"].AsArray();
            // First throws if the fixture has no category-3 entry, so the test depends on one
            // being present.
            var saude = configs.First(c => (int)c["RevenueCategory"] == 3);
            // The setup fetched next reflects this removal.
            configs.Remove(saude);
            try
            {
                // InitializeAsync can't run here (its state machine needs PresentationFramework), so its step SetupInitData is taken on its own.
                var page = SimpleIoc.Default.GetInstanceWithoutCaching<NewSaleVM>();
                var setup = Run(Get<TalbeDex.UI.Windows.Domain.Repository.IUserREP>().GetSetupDataAsync(false)).Response;
                typeof(NewSaleVM).GetMethod("SetupInitData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { setup });
                // Without that configuration, the Saude config stays null and the cash list holds
                // a single entry.
                Assert.Null(page.SaudeRevenueConfig);
                Assert.Single(page.CashList);
            }
            finally { configs.Add(saude); }
        }
    }
}
