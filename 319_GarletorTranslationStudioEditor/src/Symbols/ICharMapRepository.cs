/*
 * Stores the character map shortcut button configurations and the selected subset, and saves them.
 */
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Editor.Symbols
{
	internal interface ICharMapRepository
	{
        ObservableCollection<CharMapShortcutButtonConfig> ButtonConfigs { get; }
        string SelectedSubset {get; set;}
		void Save();
	}
}
