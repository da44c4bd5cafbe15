using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.Dialogs;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	/// <summary>
	/// Edits a bundle's variables, abbreviations or ordinal followers in the word list dialog. The program holds no word
	/// lists of its own (the segmentor reads only a memory's), so a language's default list is empty; a list equal to it
	/// is kept as none.
	/// </summary>
	public class WordListLanguageResourceEditor : AbstractLanguageResourceEditor
	{
		public WordListLanguageResourceEditor(LanguageResourceBundle languageResourceBundle)
			: base(languageResourceBundle)
		{
		}

		/// <summary>
		/// Edits a word list of the type given in the word list dialog (a WPF window, made only when called): the list
		/// the user finishes, null when the user cancels.
		/// </summary>
		internal static Func<LanguageResourceType, List<string>, List<string>> EditWords { get; set; } = (type, words) =>
		{
			var dialog = new WordsListEditorDialog { Type = type, TextList = words, DefaultTextList = new List<string>() };
			return dialog.ShowDialog() == true ? dialog.TextList : null;
		};

		public override void Edit(LanguageResourceEntry languageResourceEntry)
		{
			List<string> words = EditWords(languageResourceEntry.LanguageResourceType, new List<string>(GetWords(languageResourceEntry) ?? new List<string>()));
			if (words != null)
			{
				SetWords(languageResourceEntry, words);
			}
		}

		/// <summary>
		/// Keeps <paramref name="words"/> as the entry's list (none when empty) and sends the usage event for a list
		/// of its own.
		/// </summary>
		private void SetWords(LanguageResourceEntry languageResourceEntry, List<string> words)
		{
			List<string> list = words?.Count > 0 ? words.ToList() : null;
			LanguageResourceBundle bundle = languageResourceEntry.LanguageResourceBundle;
			switch (languageResourceEntry.LanguageResourceType)
			{
				case LanguageResourceType.Abbreviations:
					bundle.Abbreviations = list;
					break;
				case LanguageResourceType.OrdinalFollowers:
					bundle.OrdinalFollowers = list;
					break;
				case LanguageResourceType.Variables:
					bundle.Variables = list;
					break;
				default:
					throw Unsupported(languageResourceEntry);
			}
			if (list != null)
			{
				TriggerTrackEvent(languageResourceEntry.LanguageResourceType, JsonConvert.SerializeObject(list));
			}
		}

		private static List<string> GetWords(LanguageResourceEntry languageResourceEntry)
		{
			LanguageResourceBundle bundle = languageResourceEntry.LanguageResourceBundle;
			switch (languageResourceEntry.LanguageResourceType)
			{
				case LanguageResourceType.Abbreviations:
					return bundle.Abbreviations;
				case LanguageResourceType.OrdinalFollowers:
					return bundle.OrdinalFollowers;
				case LanguageResourceType.Variables:
					return bundle.Variables;
				default:
					throw Unsupported(languageResourceEntry);
			}
		}

		private static ArgumentException Unsupported(LanguageResourceEntry languageResourceEntry)
		{
			return new ArgumentException("WordListLanguageResourceEditor does not support language resource type; " +
			                             languageResourceEntry.LanguageResourceType);
		}
	}
}
