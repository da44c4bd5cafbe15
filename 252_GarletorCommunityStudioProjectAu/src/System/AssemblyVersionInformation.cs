using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("Drarovex Analyse")]
[assembly: AssemblyDescription("v3.16.2.12")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct(AssemblyVersionInformation.AssemblyProduct)]
[assembly: AssemblyCopyright("Copyright ©  2020")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible
// to COM components. If you need to access a type in this assembly from
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("76bb2299-e187-4346-9174-f046a7bb1b75")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion(AssemblyVersionInformation.AssemblyVersion)]
[assembly: AssemblyFileVersion(AssemblyVersionInformation.AssemblyFileVersion)]

namespace System
{
	internal static class AssemblyVersionInformation
	{
		internal const string AssemblyProduct = "Drarovex Analyse";
		internal const string AssemblyVersion = "3.16.2.12";
		internal const string AssemblyFileVersion = "3.16.2.12";
	}
}
