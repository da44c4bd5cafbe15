/*
 * View model keeping default and working lists of separator combinations. The working list is
 * filled from cloned defaults when defaults first arrive, and again whenever the reset command
 * runs.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Dialogs
{
	public class NumberRecognizersEditorViewModel:ViewModelBase
	{

		#region Constructors

		public NumberRecognizersEditorViewModel()
		{
			ResetToDefaultsCommand = new RelayCommand(ResetToDefaults);
		}

		#endregion

		#region Properties
		public List<SeparatorCombination> DefaultSeparators
		{
			get { return Get(() => DefaultSeparators); }
			set
			{
				// The seed runs only on a real change while Separators is null. Setting Separators
				// first therefore keeps the caller's list.
				if (Set(() => DefaultSeparators, value))
				{
					if (Separators == null)
					{
						ResetToDefaults();
					}
				}
			}
		}

		public ICommand ResetToDefaultsCommand { get; }

		public List<SeparatorCombination> Separators
		{
			get { return Get(() => Separators); }
			set { Set(() => Separators, value); }
		}

		#endregion

		#region Members
		
		private void ResetToDefaults()
		{
			var temp = new List<SeparatorCombination>(DefaultSeparators?.Count ?? 0);
			// Cloning each combination keeps edits in the working list from altering the default
			// instances.
			DefaultSeparators.ForEach(item => temp.Add(item.Clone() as SeparatorCombination));
			Separators = temp;
		}

		#endregion

	}
}
