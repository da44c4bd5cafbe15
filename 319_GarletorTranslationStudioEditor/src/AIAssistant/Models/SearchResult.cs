/*
 * Holds the view model for a single AI search result. It keeps two WPF spans for the translation,
 * one with revision marks and one without, along with the BCM segments they were drawn from, the
 * plain text, and the source and target segments. DisplayedTranslation is the only property that
 * raises PropertyChanged, so the bound view refreshes only when that value is reassigned.
 */
using System.ComponentModel;
using System.Windows.Documents;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Models;

public class SearchResult : INotifyPropertyChanged
{
    private Span _displayedTranslation;
    public Span TranslationWithRevision { get; set; }
    public Segment BcmTranslationWithRevision { get; set; }
    public Span TranslationWithNoRevision { get; set; }
    public Segment BcmTranslationWithNoRevision { get; set; }
    public string PlainTranslation { get; set; }
    
    /// <summary>
    /// Holds whichever of the two spans is currently shown. Every assignment raises
    /// PropertyChanged, even when the same span is assigned again.
    /// </summary>
    public Span DisplayedTranslation
    {
        get
        {
            return _displayedTranslation;
        }
        set
        {
            _displayedTranslation = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DisplayedTranslation)));
        }
    }
    public ISegment TargetSegment { get; set; }
    public ISegment SourceSegment { get; set; }
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Returns the plain text rather than a span, so any text-based list or copy of the result
    /// shows the unformatted translation.
    /// </summary>
    public override string ToString()
    {
        return PlainTranslation;
    }
}

/// <summary>
/// The constructor sets both spans to empty, so a new instance never starts with null spans.
/// </summary>
public class SpanTranslation
{
    public SpanTranslation()
    {
        TranslationWithRevisions = new Span();
        TranslationWithNoRevisions = new Span();
    }
    public Span TranslationWithRevisions { get; set; }
    public Span TranslationWithNoRevisions { get; set; }
}
