using System.Reflection;

// The product's version: Versions reads these attributes, and the build stamps them.
[assembly: AssemblyTitle("Garletor.Versioning")]
[assembly: AssemblyProduct("MideLix")]
[assembly: AssemblyDescription("MideLix 2024")]
[assembly: AssemblyCompany("DALDAVEL")]
[assembly: AssemblyCopyright("© 1992-2026 DALDAVEL")]
[assembly: AssemblyTrademark("DALDAVEL Drarovex")]
[assembly: AssemblyVersion("18.0.0.0")]
[assembly: AssemblyFileVersion("18.0.0.0")]
[assembly: AssemblyInformationalVersion("18.0.0.0")]
