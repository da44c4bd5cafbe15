/*
 * Turns BCM segment pairs from an AI search into WPF spans and plain text for display.
 * DrawSearchResults walks the revised and revision-free pair collections in parallel by index,
 * drawing both targets and recording the plain text. RedrawSearchResults rebuilds the spans from
 * the stored BCM segments. ChangeDisplayedTranslation only switches which existing span is shown.
 * Drawing always runs on the active window's thread through a shared segment drawer.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Collections;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Editor.AIAssistant.BCM;
using Garletor.TranslationStudio.Editor.AIAssistant.Models;
using SearchResult = Garletor.TranslationStudio.Editor.AIAssistant.Models.SearchResult;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Search;

public class SearchResultsDrawer(IBCMSegmentDrawer segmentDrawer, ITextVisitor textVisitor, IStudio studio) : ISearchResultsDrawer
{
    private readonly IBCMSegmentDrawer _segmentDrawer = segmentDrawer;
    private readonly ITextVisitor _textVisitor = textVisitor;
    private readonly IStudio _studio = studio;

    /// <summary>
    /// Draws nothing; it only reassigns existing spans, and each assignment raises PropertyChanged.
    /// </summary>
    public void ChangeDisplayedTranslation(System.Collections.ObjectModel.ObservableCollection<SearchResult> searchResults, bool showRevisions)
    {
        foreach (var searchResult in searchResults)
        {
            searchResult.DisplayedTranslation = showRevisions ? searchResult.TranslationWithRevision : searchResult.TranslationWithNoRevision;
        }
    }

    public List<SearchResult> DrawSearchResults(ParagraphUnitCollection paragraphUnitsWithRevisions, ParagraphUnitCollection paragraphUnitsWithoutRevisions)
    {
        var searchResults = new List<SearchResult>();
        // The revised collection sets the count. The revision-free collection is read at the same
        // index, so the two must hold their pairs in the same order.
        for (var i = 0; i < paragraphUnitsWithRevisions.AllSegmentPairs.Count(); i++)
        {
            var searchResult = new SearchResult();
            var segmentPair = paragraphUnitsWithRevisions.AllSegmentPairs.ElementAt(i);

            searchResult.TranslationWithRevision = DrawBcmSegment(segmentPair.Target);
            var segmentPairWithoutRevision = paragraphUnitsWithoutRevisions.AllSegmentPairs.ElementAt(i);
            searchResult.TranslationWithNoRevision = DrawBcmSegment(segmentPairWithoutRevision.Target);

            // The text visitor is shared, so its Result must be read right after this visit and
            // before the next one overwrites it.
            _textVisitor.VisitSegment(segmentPairWithoutRevision.Target);
            
            searchResult.PlainTranslation = _textVisitor.Result;
            searchResult.BcmTranslationWithRevision = segmentPair.Target;
            searchResult.BcmTranslationWithNoRevision = segmentPairWithoutRevision.Target;

            searchResults.Add(searchResult);
        }
        return searchResults;
    }

    public void RedrawSearchResults(List<SearchResult> searchResults, bool showDifferences)
    {
        foreach (var searchResult in searchResults)
        {
            // Rebuilds both spans from the stored BCM segments instead of reusing the old span
            // objects, then applies the chosen display mode.
            searchResult.TranslationWithRevision = DrawBcmSegment(searchResult.BcmTranslationWithRevision);
            searchResult.TranslationWithNoRevision = DrawBcmSegment(searchResult.BcmTranslationWithNoRevision);
            searchResult.DisplayedTranslation = showDifferences ? searchResult.TranslationWithRevision : searchResult.TranslationWithNoRevision;
        }
    }
    
    private System.Windows.Documents.Span DrawBcmSegment(Segment segment)
    {
        // Invoke waits for the delegate to finish on the window's thread, so the drawer's Result
        // is ready when it is read below. Each call replaces that Result.
        _studio.ActiveWindow.Invoke((System.Windows.Forms.MethodInvoker)delegate
        {
            _segmentDrawer.VisitSegment(segment);
        });

        return _segmentDrawer.Result;
    }
}
