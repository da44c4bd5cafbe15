/*
 * Builds AI search results from paragraph units, which come in two forms, with revisions and
 * without them. The same results can later be redrawn with differences shown or hidden, or
 * switched to show their translation with or without revisions.
 */
using Garletor.Core.Bcm.BcmModel.Collections;
using Garletor.TranslationStudio.Editor.AIAssistant.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Search
{
    public interface ISearchResultsDrawer
    {
        List<SearchResult> DrawSearchResults(ParagraphUnitCollection paragraphUnitsWithRevisions, ParagraphUnitCollection paragraphUnitsWithoutRevisions);

        void RedrawSearchResults(List<SearchResult> searchResults, bool showDifferences);

        void ChangeDisplayedTranslation(ObservableCollection<SearchResult> searchResults, bool showRevisions);
	}
}
