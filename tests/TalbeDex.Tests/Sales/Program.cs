using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using System;
using System.IO;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Navigation;
using Xunit;

namespace TalbeDex.Tests.Sales
{
    /// <summary>The program's container, logged in at the stand-in, the integrator on the replay.</summary>
    static class Program
    {
        /// <summary>The frame MainVM is; MainVM itself can't be built here (BuildPagesList needs PresentationCore).</summary>
        public class Frame : INavigationFrame { public NavigableViewModel CurrentViewModel { get; set; } }

        public static void Start(ApiFixture api, string replay = "credit")
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", replay + ".log"), "sitef-replay.log", true);
            // The container as ViewModelLocator makes it, with a bare frame in MainVM's place.
            Jobs.Boot.Start();
            SimpleIoc.Default.Unregister<INavigationFrame>();
            SimpleIoc.Default.Register<INavigationFrame, Frame>();
            api.LogIn();
            // As the sale page's SetupInitData stores it.
            Get<IPropertiesHelper>().Integrator = (TalbeDex.Integrator.Core.Enums.IntegratorEnum)Run(Get<IUserREP>().GetSetupDataAsync(false)).Response.Integrator;
        }

        /// <summary>Where NavigationService would go; its page table names pages whose types need PresentationCore, so it can't load here.</summary>
        public class Navigator : INavigationService
        {
            public Type Page;
            public object Parameter;
            public INavigationFrame Frame => Get<INavigationFrame>();
            public void GoBack() { }
            public NavigableViewModel NavigateTo<T>(object parameter = null) where T : NavigableViewModel { Page = typeof(T); Parameter = parameter; return null; }
            public Task<NavigableViewModel> NavigateToAsync<T>(object parameter = null) where T : NavigableViewModel => Task.FromResult(NavigateTo<T>(parameter));
        }

        public static Navigator Navigation()
        {
            var navigator = new Navigator();
            SimpleIoc.Default.Unregister<INavigationService>();
            SimpleIoc.Default.Register<INavigationService>(() => navigator);
            return navigator;
        }

        public static T Get<T>() => ServiceLocator.Current.GetInstance<T>();

        public static T Run<T>(Task<T> task) { Assert.True(task.Wait(20000), "hung"); return task.Result; }
        public static void Run(Task task) { Assert.True(task.Wait(20000), "hung"); task.GetAwaiter().GetResult(); }
    }
}
