// Stand-in for Microsoft.Office.Interop.Word.Document (Word's interop assembly): one open document.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[Guid("0002096B-0000-0000-C000-000000000046")]
	public interface Document
	{
		Range Content { get; }

		void Close([Optional] ref object SaveChanges, [Optional] ref object OriginalFormat, [Optional] ref object RouteDocument);
	}
}
