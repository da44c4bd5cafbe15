namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// How the namespace mappings of the settings combine with the document's declarations.
	/// </summary>
	public enum NamespaceUsage
	{
		/// <summary>
		/// The document's own prefixes stay usable beside the mappings.
		/// </summary>
		KeepExisting,
		/// <summary>
		/// Only the mappings of the settings are used.
		/// </summary>
		OverrideExisting
	}
}
