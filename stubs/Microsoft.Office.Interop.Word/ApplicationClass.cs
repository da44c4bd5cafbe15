// Stand-in for Microsoft.Office.Interop.Word.ApplicationClass (Word's interop assembly). Word is not on this
// machine: making one fails with the COM error "class not registered", as it does where Word is not installed, and
// callers report Word as not available.
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
	public class ApplicationClass : Application
	{
		private const int ClassNotRegistered = unchecked((int)0x80040154);

		public ApplicationClass()
		{
			throw NotAvailable();
		}

		internal static COMException NotAvailable()
		{
			return new COMException("Microsoft Word is not available on this machine.", ClassNotRegistered);
		}

		public virtual bool Visible
		{
			get => throw NotAvailable();
			set => throw NotAvailable();
		}

		public virtual Documents Documents => throw NotAvailable();

		public virtual Languages Languages => throw NotAvailable();

		public virtual MsoAutomationSecurity AutomationSecurity
		{
			get => throw NotAvailable();
			set => throw NotAvailable();
		}

		public virtual bool CheckSpelling(string Word, ref object CustomDictionary, ref object IgnoreUppercase, ref object MainDictionary)
		{
			throw NotAvailable();
		}

		public virtual SpellingSuggestions GetSpellingSuggestions(string Word, ref object CustomDictionary, ref object IgnoreUppercase,
			ref object MainDictionary, ref object SuggestionMode)
		{
			throw NotAvailable();
		}

		public virtual void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
		}
	}
}
