/// <summary>
/// Provides access to constants describing the current assembly. This includes source code control information as well as assembly emitted metadata.
/// </summary>
static class ThisAssembly
{
    /// <summary>
    /// The current semantic version.
    /// </summary>
    internal const string AssemblyVersion = "1.0.0.0";
    /// <summary>
    /// The current semantic file version.
    /// </summary>
    internal const string AssemblyFileVersion = "1.0.13.29";
    /// <summary>
    /// The current semantic informational version.
    /// </summary>
    internal const string AssemblyInformationalVersion = "1.0.13+75ab2bf66a";
    /// <summary>
    /// The assembly name used when created.
    /// </summary>
    internal const string AssemblyName = "Veldrid.SPIRV";
    /// <summary>
    /// The assembly title, typically used to display the product name.
    /// </summary>
    internal const string AssemblyTitle = "Veldrid.SPIRV";
    /// <summary>
    /// The assembly configuration, for example "Release" or "Debug".
    /// </summary>
    internal const string AssemblyConfiguration = "Release";
    /// <summary>
    /// The build system commit ID.
    /// </summary>
    internal const string GitCommitId = "75ab2bf66aa9941e91d22b58d0e391f48caf1511";
    /// <summary>
    /// The default root namespace of the assembly.
    /// </summary>
    internal const string RootNamespace = "Veldrid.SPIRV";
}
