// Stands in for the program's HTTP API server (the "local/v2" back end, the Pix API and pages,
// the SQS endpoint of the remote-sale queue and the Graylog GELF input). Start:
//   dotnet run --project stubs/TalbeDexApi [-- --urls http://127.0.0.1:8080] [--data merchant.json]
// Tests start it in-process with Program.Start("http://127.0.0.1:<port>").
using Microsoft.AspNetCore.Server.Kestrel.Core;

namespace TalbeDexApi
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var app = CreateApp(args);
            app.Run();
        }

        /// <summary>
        /// Builds, starts and returns the stand-in listening on url (a 127.0.0.1 address). Stop it with
        /// StopAsync/DisposeAsync. dataFile defaults to merchant.json beside the assembly.
        /// </summary>
        public static WebApplication Start(string url, string dataFile = null)
        {
            var args = new List<string> { "--urls", url };
            if (dataFile != null)
            {
                args.Add("--data");
                args.Add(dataFile);
            }
            var app = CreateApp(args.ToArray());
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        /// <summary>
        /// Builds the application; the store it serves is registered as a singleton (Store).
        /// </summary>
        public static WebApplication CreateApp(string[] args)
        {
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions
            {
                Args = args,
                ContentRootPath = AppContext.BaseDirectory
            });

            string urls = builder.Configuration["urls"] ?? "http://127.0.0.1:" + (builder.Configuration["port"] ?? "8080");
            builder.WebHost.UseUrls(urls.Replace("localhost", "127.0.0.1"));
            builder.WebHost.ConfigureKestrel(kestrel =>
            {
                // Receipts and card data travel in the query string.
                kestrel.Limits.MaxRequestLineSize = 1024 * 1024;
                kestrel.Limits.MaxRequestHeadersTotalSize = 1024 * 1024;
                kestrel.Limits.MaxRequestBodySize = 64 * 1024 * 1024;
            });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);

            string dataFile = builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "merchant.json");
            var store = new Store(dataFile);
            builder.Services.AddSingleton(store);

            var app = builder.Build();
            app.Lifetime.ApplicationStarted.Register(() =>
                store.BaseUrl = app.Urls.FirstOrDefault()?.TrimEnd('/') ?? urls.Split(';')[0].TrimEnd('/'));

            BackendRoutes.Map(app, store);
            PixRoutes.Map(app, store);
            SqsRoutes.Map(app, store);
            SinkRoutes.Map(app, store);
            return app;
        }
    }
}
