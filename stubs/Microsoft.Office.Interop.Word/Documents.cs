// Stand-in for Microsoft.Office.Interop.Word.Documents (Word's interop assembly): the open documents.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[Guid("0002096C-0000-0000-C000-000000000046")]
	public interface Documents
	{
		int Count { get; }

		Document Add([Optional] ref object Template, [Optional] ref object NewTemplate, [Optional] ref object DocumentType,
			[Optional] ref object Visible);
	}
}
