// Stand-in for Microsoft.Office.Interop.Word.Language (Word's interop assembly): one language and its proofing tools.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[Guid("0002096D-0000-0000-C000-000000000046")]
	public interface Language
	{
		WdLanguageID ID { get; }

		string Name { get; }

		string NameLocal { get; }

		/// <summary>
		/// The spelling dictionary of the language; null when Word has none for it.
		/// </summary>
		object ActiveSpellingDictionary { get; }
	}
}
