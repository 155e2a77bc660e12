/*
 * Drives private members of the sale page view model by reflection, on the logged-in container
 * that Start builds. One test plants a brand with two receipts and checks the "to receive" lines;
 * the other turns on the fixture's catastrophe flag and expects the installments query to throw
 * CatastropheException.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Model.Exceptions;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using Xunit;
using static TalbeDex.Tests.Sales.Program;

namespace TalbeDex.Tests.Sales
{
    /// <summary>The "to receive" list, catastrophe mode.</summary>
    [Collection("api")]
    public class SalePageTests
    {
        readonly ApiFixture _api;
        public SalePageTests(ApiFixture api) { _api = api; }

        static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

        [Fact]
        public void ToReceiveListNamesEachInstallment()
        {
            Start(_api);
            var page = SimpleIoc.Default.GetInstanceWithoutCaching<NewSaleVM>();
            typeof(NewSaleVM).GetField("_selectedPaymentBrand", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(page, new PaymentBrandInstallmentsMOD { Receipts = new List<decimal> { 100m, 50m } });
            Call(page, "FormatToReceiveList");
            // First receipt formatted with InstallmentOf and 100; second with InstallmentsOf, its
            // number 2 and 50.
            Assert.Equal(new[] { string.Format(TranslationHelper.GetUIString(MessagesEnum.InstallmentOf), 100m),
                string.Format(TranslationHelper.GetUIString(MessagesEnum.InstallmentsOf), 2, 50m) }, page.ToReceiveList);
        }

        [Fact]
        public void CatastropheModeOffersTheOnlineAlternative()
        {
            Start(_api);
            var plan = _api.Store.Config["planFees"];
            // The flag lives in the fixture's shared config, so the finally resets it for the
            // collection's other tests.
            plan["CatastropheModeOn"] = "true";
            try
            {
                var page = SimpleIoc.Default.GetInstanceWithoutCaching<NewSaleVM>();
                // Reflection would wrap a synchronous throw, so the exact-type check passes only
                // when the exception comes out of the returned task.
                var e = Assert.Throws<CatastropheException>(() => ((Task)Call(page, "GetPaymentBrandsInstallmentsValueAsync", 100m)).GetAwaiter().GetResult());
                Assert.Equal("catastrophe-token", e.CatastropheUrl);
            }
            finally { plan["CatastropheModeOn"] = "false"; }
        }
    }
}
