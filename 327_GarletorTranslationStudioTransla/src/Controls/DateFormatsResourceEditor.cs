/*
 * Edits short and long date formats together as one list. The bundle's current formats and the
 * culture's defaults are each merged with StringListUtils.MergeLists and handed to
 * DateTimeFormatsEditorDialog. When the user confirms and the result equals the merged defaults,
 * both format lists are nulled. Any other result is split back into short and long patterns,
 * stored, and reported as JSON through TriggerTrackEvent.
 */
using Newtonsoft.Json;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.Dialogs;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Model;
using System;
using System.Linq;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
    public class DateFormatsResourceEditor : AbstractLanguageResourceEditor
    {
        public DateFormatsResourceEditor(LanguageResourceBundle languageResourceBundle)
            : base(languageResourceBundle)
        {
        }

        #region ILanguageResourceEditor Members

        public override void Edit(LanguageResourceEntry languageResourceEntry)
        {
            var resourceType = languageResourceEntry.LanguageResourceType;
            if (resourceType != LanguageResourceType.ShortDateFormats &&
                resourceType != LanguageResourceType.LongDateFormats)
            {
                throw new ArgumentException("DateFormatsResourceEditor does not support language resource type; " + resourceType);
            }

            // Get reference to default language resources to see if shortdateformats have been changed from their default
            var defaultLanguageResourceProvider = new DefaultLanguageResourceProvider();
            // The current formats are read from the entry's bundle, while the results are written
            // to the _languageResourceBundle field set by the constructor.
            var originalLanguageResourceBundle = languageResourceEntry.LanguageResourceBundle;
            var defaultLanguageResources = defaultLanguageResourceProvider.GetDefaultLanguageResources(languageResourceEntry.Language.CultureInfo);
            // MergeLists returns null when the culture has neither short nor long default formats.
            var defaultFormats = StringListUtils.MergeLists(defaultLanguageResources.ShortDateFormats, defaultLanguageResources.LongDateFormats);

            var dateTimeFormatsEditorDialog = new DateTimeFormatsEditorDialog(
                resourceType,
                _languageResourceBundle.Language,
                new DateFormatSpecifiers(_languageResourceBundle.Language))
            {
                Formats = StringListUtils.MergeLists(originalLanguageResourceBundle.ShortDateFormats, originalLanguageResourceBundle.LongDateFormats),
                DefaultFormats = defaultFormats,
                AcceptedPatternTypes = DateTimePatternType.LongDate | DateTimePatternType.ShortDate
            };

            if (dateTimeFormatsEditorDialog.ShowDialog() == true)
            {
                // The comparison is order-sensitive, and a null defaults list never matches. So
                // when a culture has no defaults, every confirmed edit takes the split path.
                if (StringListUtils.AreListEqual(defaultFormats, dateTimeFormatsEditorDialog.Formats))
                {
                    // If formats are the same as the default nullify the values
                    _languageResourceBundle.ShortDateFormats = null;
                    _languageResourceBundle.LongDateFormats = null;
                }
                else
                {
                    // The split result is indexed by resource type to get back separate short and
                    // long pattern sets.
                    var fstPatterns = new SplitDateTimeFSTEx(dateTimeFormatsEditorDialog.Formats, _languageResourceBundle.Language);
                    // The null-conditional leaves the list null when the split gives no set for
                    // that resource type.
                    _languageResourceBundle.ShortDateFormats = fstPatterns[LanguageResourceType.ShortDateFormats]?.Patterns;
                    _languageResourceBundle.LongDateFormats = fstPatterns[LanguageResourceType.LongDateFormats]?.Patterns;

                    // This sends information to context analytics
                    var serializerSettings = new JsonSerializerSettings();
                    var resourceValues = JsonConvert.SerializeObject(dateTimeFormatsEditorDialog.Formats, serializerSettings);
                    TriggerTrackEvent(languageResourceEntry.LanguageResourceType, resourceValues);
                }
            }
        }
        #endregion
    }
}
