/*
 * Immutable event data that carries a translation memory search result together with a segment,
 * the editor's segment container node, its edit control and an isSource flag.
 */
using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
  public class MarkupSegmentContainerNodeEventArgs : EventArgs
  {
    private readonly SearchResult _searchResult;
    private readonly Segment _linguaSegment;
    private readonly ISegmentContainerNode _segmentContainerNode;
    private readonly IAbstractFrameworkEditControl _segmentControl;
    private readonly bool _isSource;

    /// <summary>
    /// Arguments are stored exactly as passed with no null checks, and there are no setters, so
    /// every handler sees the same values for the life of the event.
    /// </summary>
    public MarkupSegmentContainerNodeEventArgs(SearchResult searchResult, Segment linguaSegment, ISegmentContainerNode segmentcontainerNode, IAbstractFrameworkEditControl segmentControl, bool isSource)
    {
      _searchResult = searchResult;
      _linguaSegment = linguaSegment;
      _segmentContainerNode = segmentcontainerNode;
      _segmentControl = segmentControl;
      _isSource = isSource;
    }
    public SearchResult SearchResult
    {
      get { return _searchResult; }
    }
    public Segment LinguaSegment
    {
      get { return _linguaSegment; }
    }

    public ISegmentContainerNode SegmentContainerNode
    {
      get { return _segmentContainerNode; }
    }

    public IAbstractFrameworkEditControl SegmentControl
    {
      get { return _segmentControl; }
    }

    public bool IsSource
    {
      get { return _isSource; }
    }
  }
}
