// Stand-in for Microsoft.Office.Interop.Word.Range (Word's interop assembly): a stretch of a document.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[Guid("0002095E-0000-0000-C000-000000000046")]
	public interface Range
	{
		string Text { get; set; }

		WdLanguageID LanguageID { get; set; }
	}
}
