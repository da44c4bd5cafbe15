/*
 * Delegate that marks up a search result segment on an editor segment container node and its edit
 * control, with a flag for the source side.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Editor.TranslationMemory;

internal delegate void MarkupSegmentContainerNodeEventHandler(
		SearchResult searchResult,
		Segment segment,
		ISegmentContainerNode segmentcontainerNode,
		IAbstractFrameworkEditControl segmentControl,
		bool source);
