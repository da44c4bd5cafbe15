/*
 * Immutable event data that bundles a translation memory search result and a segment with its
 * bilingual markup segment, a document item factory, and flags for isSource and for whether the
 * item is a memory translation unit.
 */
using System;

using Garletor.FileTypeSupport.Framework.BilingualApi;

using Garletor.LanguagePlatform.Core;

using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
  public class MarkupSegmentEventArgs : EventArgs
  {
    private readonly SearchResult _searchResult;
    private readonly Segment _segment;
    private readonly ISegment _markupDataSegment;
    private readonly IDocumentItemFactory _itemFactory;
    private readonly bool _isSource;
    private readonly bool _isMemoryTranslationUnit;

    /// <summary>
    /// No argument is validated; each value is kept as given and only exposed through read-only
    /// getters, so a null argument comes back as a null property.
    /// </summary>
    public MarkupSegmentEventArgs(SearchResult searchResult, Segment segment, ISegment markupDataSegment,
                                  IDocumentItemFactory itemFactory, bool isSource, bool isMemoryTranslationUnit)
    {
      _searchResult = searchResult;
      _segment = segment;
      _markupDataSegment = markupDataSegment;
      _itemFactory = itemFactory;
      _isSource = isSource;
      _isMemoryTranslationUnit = isMemoryTranslationUnit;
    }
    
    public SearchResult SearchResult
    {
      get { return _searchResult; }
    }

    public Segment Segment
    {
      get { return _segment; }
    }

    public ISegment MarkupDataSegment
    {
      get { return _markupDataSegment; }
    }

    public IDocumentItemFactory ItemFactory
    {
      get { return _itemFactory; }
    }

    public bool IsSource
    {
      get { return _isSource; }
    }

    public bool IsMemoryTranslationUnit
    {
      get { return _isMemoryTranslationUnit; }
    }
  }
}
