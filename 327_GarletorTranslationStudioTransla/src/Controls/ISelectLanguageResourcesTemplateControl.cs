using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
    /// <summary>
    /// Represents a control that is able to choose a language resource template
    /// </summary>
    public interface ISelectLanguageResourcesTemplateControl
    {
        /// <summary>
        /// Gets or sets the template
        /// </summary>
        ILanguageResourcesTemplate Template { get; set; }

        /// <summary>
        /// Occurs when <see cref="Template"/> changes
        /// </summary>
        event EventHandler<TemplateChangedEventArgs> TemplateChanged;
    }
}
