// Stand-in for Microsoft.Office.Interop.Word.Application (Word's interop assembly): the Word program driven by
// automation. "new Application()" makes an ApplicationClass, as with the real interop assembly.
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[Guid("00020970-0000-0000-C000-000000000046")]
	[CoClass(typeof(ApplicationClass))]
	public interface Application
	{
		bool Visible { get; set; }

		Documents Documents { get; }

		Languages Languages { get; }

		MsoAutomationSecurity AutomationSecurity { get; set; }

		bool CheckSpelling(string Word, [Optional] ref object CustomDictionary, [Optional] ref object IgnoreUppercase,
			[Optional] ref object MainDictionary);

		SpellingSuggestions GetSpellingSuggestions(string Word, [Optional] ref object CustomDictionary,
			[Optional] ref object IgnoreUppercase, [Optional] ref object MainDictionary, [Optional] ref object SuggestionMode);

		void Quit([Optional] ref object SaveChanges, [Optional] ref object OriginalFormat, [Optional] ref object RouteDocument);
	}
}
