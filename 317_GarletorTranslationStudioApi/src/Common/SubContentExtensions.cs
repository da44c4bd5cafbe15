using System.Xml.Linq;
using System.Xml.XPath;

namespace Garletor.TranslationStudio.Api.Common
{
	internal static class SubContentExtensions
	{
		/// <summary>
		/// Determines whether the specified file element is a sub content.
		/// </summary>
		/// <param name="fileElement">The file element.</param>
		/// <returns>
		///   <c>true</c> if the specified file element is a sub content; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsSubContent(this XElement fileElement)
		{
			// The path looks exactly three element levels below the file element, for an element
			// whose local name is value, whose key attribute names the stream marker and whose
			// text is exactly "true"; other text or depth does not match.
			var subContentStreamElement = fileElement.XPathSelectElement("*/*/*[local-name()='value'][@key='GARLETOR_SUBCONTENT_STREAM'][text()='true']");

			// Only the first match is sought, so several markers still count as one.
			return subContentStreamElement != null;
		}

		public static bool IsSubContentStart(this XElement fileElement)
		{
			// Same depth and text rule as IsSubContent, but for the file start marker.
			var subContentStreamElement = fileElement.XPathSelectElement("*/*/*[local-name()='value'][@key='GARLETOR_SUBCONTENT_FILE_START'][text()='true']");

			return subContentStreamElement != null;
		}

		public static bool IsSubContentEnd(this XElement fileElement)
		{
			// Same depth and text rule as IsSubContent, but for the file end marker.
			var subContentStreamElement = fileElement.XPathSelectElement("*/*/*[local-name()='value'][@key='GARLETOR_SUBCONTENT_FILE_END'][text()='true']");

			return subContentStreamElement != null;
		}
	}
}
