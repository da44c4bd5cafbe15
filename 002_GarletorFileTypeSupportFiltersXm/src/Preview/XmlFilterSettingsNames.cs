namespace Garletor.FileTypeSupport.Filters.Xml.Preview
{
	/// <summary>
	/// XML filter setting keys used when previewing XML files.
	/// </summary>
	public static class XmlFilterSettingsNames
	{
		/// <summary>
		/// Specifies the XSLT transform file.
		/// </summary>
		public const string XmlPreviewTransformFileType = "transform";

		/// <summary>
		/// Specifies the additional XML file used as part of the
		/// preview process.
		/// </summary>
		public const string XmlPreviewAdditionalFileType = "additional";

		/// <summary>
		/// Specifies whether to use batch mode or not.
		/// </summary>
		public const string XmlPreviewBatchFileType = "batch";
	}
}
