namespace Garletor.FileTypeSupport.Filters.Xml
{
	/// <summary>
	/// Holds dependency file constants.
	/// </summary>
	internal static class DependencyFileConstants
	{
		/// <summary>
		/// Defines an unique ID of the dependency file.
		/// </summary>
		public const string InputFileId = "Xml.DependencyFileId";
	}

	/// <summary>
	/// Holds Xml File Type definition ID.
	/// </summary>
	internal static class GenericXmlConstants
	{
		/// <summary>
		/// The literal is the identifier of the XML file type definition. Changing it makes it a
		/// different ID from any copy stored elsewhere.
		/// </summary>
		public const string FileTypeDefinitionId = "XML: Any v 2.0.0.0";
	}
}
