/*
 * Element name, display text and self-closing placeholder tag for embedded objects.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
	internal static class EmbeddedObjectConstants
	{
		public const string EmbeddedObject = "w:object";
		public const string EmbeddedObjectDisplay = "object";
		public const string EmbeddedObjectPlaceholderTag = "<object/>";
	}
}
