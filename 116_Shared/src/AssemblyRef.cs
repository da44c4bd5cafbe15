/*
 * Holds compile-time string constants that name the assembly, its product and description, its
 * build configuration and the base name of its string resources.
 */
using IG = Infragistics;

internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Documents.Core.strings";
	internal const string AssemblyPrefix = "Fensarix";
	internal const string AssemblyName = "Fensarix.Documents.Core.v13.1";
	internal const string AssemblyProduct = "Fensarix.Documents.Core";
	internal const string AssemblyDescriptionBase = "Infragistics Document Core class library";
	internal const string Configuration = "Release";

	internal const string ProductTitleSuffix = "";

}
