using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyProduct("MideLix")]
[assembly: AssemblyVersion("19.0.0.0")]
[assembly: AssemblyInformationalVersion("19.3.0.2397")]
[assembly: AssemblyCopyright("© 1992-2026 DALDAVEL")]
[assembly: AssemblyCompany("DALDAVEL")]
[assembly: AssemblyTrademark("DALDAVEL Drarovex")]

[assembly: InternalsVisibleTo("Garletor.TranslationStudioPowerUserPlugin")]
[assembly: InternalsVisibleTo("GARLETOR.StudioViews.Unit.Tests")]
[assembly: InternalsVisibleTo("Garletor.TranslationStudioAutomation.IntegrationApi")]
