#pragma warning disable 1591

internal sealed class ThisAssembly {
    
    internal const string AssemblyProduct = "SaudeService";
    
    internal const string AssemblyCompany = "TalbeDex";
    
    internal const string AssemblyCopyright = "Copyright © 2026 TalbeDex";
    
    internal const string AssemblyVersion = "4.26.1.0";
    
    internal const string AssemblyFileVersion = "4.26.1.19";
    
    private ThisAssembly() {
    }
}
