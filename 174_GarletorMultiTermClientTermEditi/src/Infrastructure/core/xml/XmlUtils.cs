using System.Collections;
using System.Security;
using System.Web;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core.xml
{
	/// <summary>
	/// Escapes text for XML and for the editor's HTML page, and reads escaped text back.
	/// </summary>
	public class XmlUtils
	{
		/// <summary>
		/// Escapes &amp;, &lt;, &gt;, quotes and apostrophes, so the text can stand in XML content.
		/// </summary>
		public static string EscapeXml(string value)
		{
			return SecurityElement.Escape(value);
		}

		public static string UnescapeHtml(string value)
		{
			return HttpUtility.HtmlDecode(value);
		}

		/// <summary>
		/// HTML-escapes every text of the list in place.
		/// </summary>
		public static void escapeListHtml(IList values)
		{
			for (int i = 0; i < values.Count; i++)
			{
				values[i] = HttpUtility.HtmlEncode((string)values[i]);
			}
		}

		/// <summary>
		/// HTML-escapes every text of the array in place.
		/// </summary>
		public static void escapeArrayHtml(string[] values)
		{
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = HttpUtility.HtmlEncode(values[i]);
			}
		}
	}
}
