/*
 * Bundles the filter settings for a server browser: a location path and two show flags. The
 * constructor fixes the values, and the private setters keep other code from changing them.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
    public class BrowserFilterOptions
    {
        public string LocationPath { get; private set; }

        public bool ShowItemsInSubFolders { get; private set; }

        public bool ShowProjectTranslationMemories { get; private set; }

        public BrowserFilterOptions(string locationPath, bool showItemsInSubFolders, bool showProjectTranslationMemories)
        {
            LocationPath = locationPath;
            ShowItemsInSubFolders = showItemsInSubFolders;
            ShowProjectTranslationMemories = showProjectTranslationMemories;
        }
    }
}
