/*
 * Element names, display name and placeholder tag for embedded objects.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
	internal static class EmbeddedObjectConstants
	{
		public const string EmbeddedObject = "w:object";

		public const string OleObject = "o:OLEObject";

		public const string EmbeddedObjectDisplay = "object";

		/// <summary>
		/// A self-closing tag that takes an object's place in text.
		/// </summary>
		public const string EmbeddedObjectPlaceholderTag = "<object/>";
	}
}
