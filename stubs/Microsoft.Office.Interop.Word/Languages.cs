// Stand-in for Microsoft.Office.Interop.Word.Languages (Word's interop assembly): the languages Word knows.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[Guid("0002096E-0000-0000-C000-000000000046")]
	public interface Languages : IEnumerable
	{
		int Count { get; }

		Language this[object Index] { get; }
	}
}
