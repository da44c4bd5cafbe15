namespace Garletor.TranslationStudio.Packaging.Convertors.TeamWorks.PackageAccess
{
	/// <summary>
	/// The constants for the project package. 
	/// </summary>
	public class PackageConstants
	{
		/// <summary>
		/// Current Package version
		/// </summary>
		public const string CURRENT_PACKAGE_VERSION = "3.0";
		/// <summary>
		/// Version assumed for an older package when no version is found; kept distinct from
		/// CURRENT_PACKAGE_VERSION.
		/// </summary>
		public const string DEFAULT_OLD_PACKAGE_VERSION = "1.1";
	}
}
