/*
 * A WPF value converter that turns a language resources template into display text: its file name
 * without the path, cut at the first dot. When the value is not a template, it shows a default
 * resource string instead. The conversion works one way only.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Helpers
{
    public class LanguageResourceToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var languageResourceTemplate = value as ILanguageResourcesTemplate;
            if (languageResourceTemplate == null)
            {
                return StringResources.SelectFileBasedLanguageResourcesTemplate_Default;
            } 
            string name = Path.GetFileName(languageResourceTemplate.Name);
            if (name.IndexOf('.') < 0)
            {
                return name;
            }
            // The result keeps everything before the first dot, so "Legal.en.rules" becomes
            // "Legal".
            return name.Substring(0, Math.Max(0, name.IndexOf(".")));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
