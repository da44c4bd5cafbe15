namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
	/// <summary>
	/// Contains constants that are used to specify the type of document.
	/// </summary>
	/// <remarks>Starting from Updates 5, the names of the contained constants contain "Constants" string in their names,
	/// in order to avoid any further conflicts in case a usage of document raw types is required.</remarks>
	internal static class DocumentTypeConstants
    {
		#region document contents constants

		/// <summary>
		/// Keep these values distinct from raw type names used elsewhere; the names carry the
		/// Constants suffix to avoid clashes.
		/// </summary>
		public const string Footer = "footer";
		public const string Header = "header";
		public const string Document = "document";
		public const string Relationship = "relationship";
		public const string CoreProperties = "core";

		#endregion
	}
}
