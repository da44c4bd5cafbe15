// Stand-in for Microsoft.Office.Interop.Word.SpellingSuggestion (Word's interop assembly): one suggested spelling.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[Guid("000209AB-0000-0000-C000-000000000046")]
	public interface SpellingSuggestion
	{
		string Name { get; }
	}
}
