/*
 * Declares a provider that returns every language item as an already sorted list.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl
{
    public interface ILanguageItemsProvider
    {
        /// <summary>
        /// The attribute silences CA1305 for two-argument String.Format calls, justified because
        /// the text is used only for language display.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object,System.Object)", Justification = "It will be used only for language display.")]
        List<LanguageItem> GetAllLanguagesSorted();
    }
}
