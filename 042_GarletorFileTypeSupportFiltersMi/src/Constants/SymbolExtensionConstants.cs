/*
 * Names and tag strings for symbol extension placeholders.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
	internal static class SymbolExtensionConstants
	{
		public const string SymbolExtensionNamespacePrefix = "w16se";
		public const string RequiesAttributeName = "Requires";
		public const string PlaceholderName = "symbolExtension";
		/// <summary>
		/// string.Format with one value gives &lt;symbolExtension value="x"/&gt;.
		/// PlaceholderTagStart matches the opening text of that tag, up to the attribute.
		/// </summary>
		public const string PlaceholderTagContent = "<symbolExtension value=\"{0}\"/>";
		public const string PlaceholderTagStart = "<symbolExtension ";
	}
}
