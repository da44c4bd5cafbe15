using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#if DEBUG
[assembly: AssemblyConfiguration("Debug")]
#else
[assembly: AssemblyConfiguration("Release")]
#endif
[assembly: AssemblyVersion("18.0.0.0")]
[assembly: AssemblyInformationalVersion("18.0.0.0-preview.2024-05-01+ed33be4")]
[assembly: AssemblyFileVersion("18.0.0.0")]
[assembly: ComVisible(false)]
[assembly: CLSCompliant(true)]
[assembly: AssemblyCopyright("Copyright © 2024")]
[assembly: AssemblyProduct("GARLETOR MultiTerm Desktop")]
[assembly: AssemblyCompany("DALDAVEL")]
[assembly: AssemblyTitle("Garletor.MultiTerm.Desktop.Platform")]
[assembly: AssemblyDescription("Garletor.MultiTerm.Desktop.Platform")]
// The Windows Forms user interface of the platform implements its internal interfaces; the common controls use its factory.
[assembly: InternalsVisibleTo("Garletor.MultiTerm.Desktop.Platform.WinForms")]
[assembly: InternalsVisibleTo("Garletor.MultiTerm.Desktop.Common")]
[assembly: InternalsVisibleTo("Garletor.MultiTerm.Desktop.Platform.Common")]
