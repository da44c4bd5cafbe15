/*
 * Holds the string pieces for finding and rebuilding XML entity references, the paired escape
 * brackets that wrap them, and the two endings of a start tag.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Constants
{
	public static class EntityConstants
	{
		public const string BeginEntityRef = "&";
   		public const string EndEntityRef = ";";

   		public const string NumericEntityMarker = "#";

   		public const string BeginGarletorEntityRefEscape = "[[SDLfbe39420-dba3-4bbd-9781-c6ae1d5cdfba[";
   		public const string EndGarletorEntityRefEscape = "]GARLETOR7bc4aa25-ebcd-44f1-b6eb-20353d5daad2]]";

   		/// <summary>
   		/// The value starts with a space, so appending it to an unclosed start tag such as "&lt;a"
   		/// gives "&lt;a /&gt;".
   		/// </summary>
   		public const string EmptyElement = " />";
		public const string FinalElement = ">";
	}
}
