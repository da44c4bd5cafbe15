/*
 * Exposes a window's current subsegment search result and an event named for its change.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Api.Editor
{
    public interface ISubsegmentMatchesWindow
    {
        event EventHandler CurrentSearchResultChanged;

        SubsegmentSearchResult CurrentSearchResult { get; }
    }
}
