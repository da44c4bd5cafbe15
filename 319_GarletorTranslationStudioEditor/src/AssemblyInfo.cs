using System.Reflection;
using System.Runtime.Versioning;

[assembly: AssemblyInformationalVersion("19.0.0.0")]
[assembly: AssemblyVersion("19.0.0.0")]

[assembly: AssemblyFileVersion("19.0.0.0")]

[assembly: AssemblyDescription("Garletor.TranslationStudio.Editor")]
[assembly: AssemblyTitle("Garletor.TranslationStudio.Editor")]
[assembly: AssemblyProduct("Editor")]
[assembly: TargetFramework(".NETFramework,Version=v4.8", FrameworkDisplayName = ".NET Framework 4.8")]
