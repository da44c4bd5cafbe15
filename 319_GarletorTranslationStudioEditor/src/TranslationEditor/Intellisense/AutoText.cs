namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Garletor.Core.Settings;
	using Garletor.TranslationStudio.Api.Editor;

	public class AutoText : IAutoText
	{
		private List<string> _autoTextItems;

		private Dictionary<string, List<string>> _autoTextStore;

		private ITranslatableDocument _activeDocument;

		private readonly IIntellisensePreferenceAutoText _autoTextPreference;
		private readonly IIntellisensePreferenceGeneral _generalPreference;
		private readonly IIntellisensePreferences _intellisensePreferences;

		public AutoText(
			IIntellisensePreferenceAutoText autoTextPreference,
			IIntellisensePreferenceGeneral generalPreference,
			IIntellisensePreferences intellisensePreferences)
		{
			_autoTextPreference = autoTextPreference;
			_generalPreference = generalPreference;
			_intellisensePreferences = intellisensePreferences;
			_intellisensePreferences.PreferenceChanged += Preference_Changed;

			Priority = _autoTextPreference.Priority;
			Enabled = _autoTextPreference.Enabled;
			SetEntries(_autoTextPreference.AutoTextEntries);
		}

		/// <summary>
		/// Handles the changed event of the preferences.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Garletor.TranslationStudio.Api.Editor.IntellisensePreferenceChangeEventArgs"/> instance containing the event data.</param>
		private void Preference_Changed(object sender, IntellisensePreferenceChangeEventArgs e)
		{
			if (e.CategoryId == _autoTextPreference.Id)
			{
				Priority = _autoTextPreference.Priority;
				Enabled = _autoTextPreference.Enabled;
				SetEntries(_autoTextPreference.AutoTextEntries);
			}
		}

		/// <summary>
		/// Updates the state when the active document has changed.
		/// </summary>
		/// <param name="document">The document.</param>
		public void ActiveDocumentChanged(IDocument document)
		{
			if (!(document is ITranslatableDocument activeDocument))
			{
				_activeDocument = null;
				return;
			}
			_activeDocument = activeDocument;
			Priority = _autoTextPreference.Priority;
			Enabled = _autoTextPreference.Enabled;
			SetEntries(_autoTextPreference.AutoTextEntries);
		}

		/// <summary>
		/// Gets and sets whether the auto text is enabled.
		/// </summary>
		public bool Enabled { get; private set; }

		/// <summary>
		/// Gets and sets the priority of the auto text suggestions.
		/// </summary>
		public int Priority { get; private set; }

		/// <summary>
		/// Finds the auto text strings starting with the specified prefixes.
		/// </summary>
		/// <param name="prefixes">The prefixes to search for.</param>
		/// <param name="autoTextStrings">The auto text strings that were found. These strings are appended to the set.</param>
		public void FindAutoTextStringsWithPrefixes(string[] prefixes, HashSet<string> autoTextStrings)
		{
			if (prefixes != null)
			{
				foreach (var prefix in prefixes)
				{
					FindAutoTextStringsWithPrefix(prefix, autoTextStrings);
				}
			}
		}

		/// <summary>
		/// Finds the auto text strings starting with the specified prefix.
		/// </summary>
		/// <param name="prefix">The prefix to search for.</param>
		/// <param name="autoTextStrings">The auto text strings that were found. These strings are appended to the set.</param>
		private void FindAutoTextStringsWithPrefix(string prefix, HashSet<string> autoTextStrings)
		{
			var ignoreCase = !_generalPreference.CaseSensitive;
			// BinarySearch uses the default string comparer, so the scan below relies on the list
			// being sorted the same way; a miss returns the complement of the insertion point.
			var index = _autoTextItems.BinarySearch(prefix);

			if (index < 0)
			{
				index = ~index;
			}

			while (index < _autoTextItems.Count)
			{
				// The culture argument is null, which means the current culture is used.
				if (_autoTextItems[index].StartsWith(prefix, ignoreCase, null))
				{
					autoTextStrings.Add(_autoTextItems[index]);
				}
				else if (ignoreCase || !_autoTextItems[index].StartsWith(prefix, true, null))
				{
					break;
				}
				index++;
			}
		}

		private void SetEntries(string entries)
		{
			_autoTextStore = Text2Dictionary(entries);
			// Without a document whose target language is known, no phrases are offered.
			if (_activeDocument == null || _activeDocument.Descriptor == null || _activeDocument.Descriptor.TargetLanguage == null)
			{
				_autoTextItems = new List<string>();
				return;
			}

			// When the language abbreviation is null the previous item list is kept.
			if (_activeDocument.Descriptor.TargetLanguage.IsoAbbreviation is var iso3 && iso3 != null)
			{
				if (_autoTextStore.ContainsKey(iso3))
				{
					_autoTextItems = _autoTextStore[iso3];
					_autoTextItems.Sort();
				}
				else
				{
					_autoTextItems = new List<string>();
				}
			}
		}

		/// <summary>
		/// Converts a AutoText Entries text into a dictionary.
		/// </summary>
		/// <param name="entriesText">The entries text.</param>
		/// <returns></returns>
		private static Dictionary<string, List<string>> Text2Dictionary(string entriesText)
		{
			// Language keys ignore case, so a header written as "DE" and one written as "de"
			// select the same list.
			var entriesDictionary = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
			if (!string.IsNullOrEmpty(entriesText))
			{
				// Format: an empty line, then a language header line, then one phrase per line
				// until the next empty line. For "\nde\nHallo\nDanke" the result is de → [Hallo,
				// Danke].
				var s = entriesText.Split(new[] { '\n' });
				string currentLanguage = null;
				List<string> currentItems = null;
				for (int i = 0; i < s.Length; i++)
				{
					var line = s[i];
					if (line.Length == 0)
					{
						// Skips ahead so the line after the blank becomes the header; a trailing
						// blank line with nothing after it adds no language.
						i++;
						if (i < s.Length)
						{
							line = s[i];
							currentItems = new List<string>();
							currentLanguage = line;
							// A repeated header replaces the earlier list for that language.
							entriesDictionary[currentLanguage] = currentItems;
						}
					}
					else if (currentLanguage != null && currentItems != null)
					{
						currentItems.Add(line);
					}
				}
			}
			return entriesDictionary;
		}
	}
}
