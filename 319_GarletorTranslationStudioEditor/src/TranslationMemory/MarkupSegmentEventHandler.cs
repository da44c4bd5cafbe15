/*
 * Delegate that marks up a search result segment into a markup data segment through an item
 * factory, with flags for the source side and for memory translation units.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Editor.TranslationMemory;

internal delegate void MarkupSegmentEventHandler(
		SearchResult searchResult,
		Segment segment,
		ISegment markupDataSegment,
		IDocumentItemFactory itemFactory,
		bool source,
		bool isMemoryTranslationUnit);
