// Stand-in for Microsoft.Office.Interop.Word.SpellingSuggestions (Word's interop assembly): Word's suggestions for a
// misspelt word, numbered from 1.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[Guid("000209AA-0000-0000-C000-000000000046")]
	public interface SpellingSuggestions : IEnumerable
	{
		int Count { get; }

		SpellingSuggestion this[int Index] { get; }
	}
}
