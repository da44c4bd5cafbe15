/*
 * Provides the default and most recent AutoSuggest dictionary locations, plus open and save
 * methods that take a Windows Forms owner window and return a string.
 */
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
	public interface IAutoSuggestDictionaryLocation
	{
		string DefaultAutoSuggestDictionariesLocation { get; }

		string RecentAutoSuggestDictionariesLocation { get; }

		string OpenAutoSuggestDictionary(IWin32Window owner);

		string SaveAutoSuggestDictionary(IWin32Window owner);
	}
}
