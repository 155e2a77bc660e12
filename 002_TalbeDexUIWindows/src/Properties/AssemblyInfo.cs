using System.Reflection;

[assembly: AssemblyProduct(ThisAssembly.AssemblyProduct)]
[assembly: AssemblyCompany(ThisAssembly.AssemblyCompany)]
[assembly: AssemblyCopyright(ThisAssembly.AssemblyCopyright)]
[assembly: AssemblyVersion(ThisAssembly.AssemblyVersion)]
[assembly: AssemblyFileVersion(ThisAssembly.AssemblyFileVersion)]

// log4net reads its appenders (the app.log file among them) from the program's config file.
[assembly: log4net.Config.XmlConfigurator(Watch = true)]
