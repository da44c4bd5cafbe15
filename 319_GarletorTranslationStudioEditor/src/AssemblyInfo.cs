using System.Reflection;
using System.Runtime.Versioning;

#if !GLOBAL_ASSEMBLY_INFO // GlobalAssemblyInfo.cs, built beside this file, gives the product and the versions
[assembly: AssemblyInformationalVersion("19.0.0.0")]
[assembly: AssemblyVersion("19.0.0.0")]
#endif

[assembly: AssemblyFileVersion("19.0.0.0")]

[assembly: AssemblyDescription("Garletor.TranslationStudio.Editor")]
[assembly: AssemblyTitle("Garletor.TranslationStudio.Editor")]
#if !GLOBAL_ASSEMBLY_INFO // GlobalAssemblyInfo.cs, built beside this file, gives the product and the versions
[assembly: AssemblyProduct("Editor")]
#endif
[assembly: TargetFramework(".NETFramework,Version=v4.8", FrameworkDisplayName = ".NET Framework 4.8")]
