using System.Collections.Generic;
using System.Linq;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze
{
    /// <summary>
    /// Simple manager for translation providers at language direction level
    /// </summary>
    public class TranslationProviders
    {
        private readonly ILanguageDirection _languageDirection;

        public TranslationProviders(ILanguageDirection languageDirection)
        {
            _languageDirection = languageDirection;
        }

        /// <summary>
        /// List translation provider candidates
        /// </summary>
        /// <returns>An enumeration of potential translation providers</returns>
        public IEnumerable<ITranslationProviderItem> MainProviders()
        {
            var configuration = _languageDirection.Configuration;
            // A language direction that overrides its parent uses its own cascade; otherwise the
            // project configuration's cascade is used.
            var cascadeItem = _languageDirection.CascadeItem.OverrideParent ? _languageDirection.CascadeItem : configuration.CascadeItem;
            
            // Only each entry's main provider is returned, in cascade order.
            return cascadeItem.CascadeEntryItems.Select(cei => cei.MainTranslationProviderItem);
        }
    }
}
