/*
 * Edits a bundle's short and long time formats as a single list in DateTimeFormatsEditorDialog.
 * The dialog starts with the bundle's current formats merged together and uses the culture's
 * defaults for comparison. If the accepted list equals the defaults, both format lists are
 * cleared. Otherwise SplitDateTimeFSTEx splits the list back into short and long patterns, and the
 * JSON-serialized list is reported through TriggerTrackEvent.
 */
using System;
using Newtonsoft.Json;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.Dialogs;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Model;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	public class TimeFormatsResourceEditor : AbstractLanguageResourceEditor
	{
		public TimeFormatsResourceEditor(LanguageResourceBundle languageResourceBundle) : base(languageResourceBundle)
		{
		}

		public override void Edit(LanguageResourceEntry languageResourceEntry)
		{
			// Only the two time-format FST types are accepted, and any other type throws before a
			// dialog opens.
			if (languageResourceEntry.LanguageResourceType != LanguageResourceType.ShortTimeFormatsFST
			    && languageResourceEntry.LanguageResourceType != LanguageResourceType.LongTimeFormatsFST)
			{
				throw new ArgumentException(
					$"{nameof(TimeFormatsResourceEditor)} does not support language resource type; {languageResourceEntry.LanguageResourceType}");
			}

			var languageResourceProvider = new DefaultLanguageResourceProvider();
			LanguageResourceBundle bundle = languageResourceEntry.LanguageResourceBundle;
			// Defaults come from the entry language's culture; they seed the dialog and are also
			// compared against the result on save.
			LanguageResourceBundle defaultBundle = languageResourceProvider.GetDefaultLanguageResources(languageResourceEntry.Language.CultureInfo);

			var defaultFormats = StringListUtils.MergeLists(defaultBundle.ShortTimeFormats, defaultBundle.LongTimeFormats);

			var timeFormatsEditorDialog = new DateTimeFormatsEditorDialog(
				languageResourceEntry.LanguageResourceType,
				_languageResourceBundle.Language,
				new TimeFormatSpecifiers(_languageResourceBundle.Language))
			{
				Formats = StringListUtils.MergeLists(bundle.ShortTimeFormats, bundle.LongTimeFormats),
				DefaultFormats = defaultFormats,
				AcceptedPatternTypes = DateTimePatternType.LongTime | DateTimePatternType.ShortTime
			};

			// A null dialog result counts as cancelled, and the bundle stays unchanged.
			if (timeFormatsEditorDialog.ShowDialog().GetValueOrDefault())
			{
				if (StringListUtils.AreListEqual(defaultFormats, timeFormatsEditorDialog.Formats))
				{
					// A list equal to the defaults is stored as no customization, and no track
					// event is raised on this path.
					_languageResourceBundle.ShortTimeFormats = null;
					_languageResourceBundle.LongTimeFormats = null;
					return;
				}

				// Each type with no patterns left after the split gets null here, not an empty
				// list.
				var result = new SplitDateTimeFSTEx(timeFormatsEditorDialog.Formats, _languageResourceBundle.Language);

				_languageResourceBundle.ShortTimeFormats = result[LanguageResourceType.ShortTimeFormatsFST]?.Patterns;
				_languageResourceBundle.LongTimeFormats = result[LanguageResourceType.LongTimeFormatsFST]?.Patterns;

				var formattingSettings = new JsonSerializerSettings();

				// The full merged list is serialized with default settings, not the split short
				// and long lists.
				var formattedText = JsonConvert.SerializeObject(timeFormatsEditorDialog.Formats, formattingSettings);

				TriggerTrackEvent(languageResourceEntry.LanguageResourceType, formattedText);
			}
		}
	}
}
