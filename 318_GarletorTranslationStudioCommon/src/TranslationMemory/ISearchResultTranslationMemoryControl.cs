/*
 * Declares a search-result TM control on the spot-editable control for
 * SearchResultTranslationUnitItem. It adds markup events for segments and container nodes, a
 * display mode, an editor translation provider and a structure-context type string.
 */
using System;
using Garletor.TranslationStudio.Api.Common;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    public interface ISearchResultTranslationMemoryControl : ISpotEditableTranslationMemoryControl<SearchResultTranslationUnitItem>
    {
        event EventHandler<MarkupSegmentEventArgs> MarkupSegment;
        event EventHandler<MarkupSegmentContainerNodeEventArgs> MarkupSegmentContainerNode;

        TranslationMemorySearchResultDisplayMode DisplayMode { get; set; }
        IEditorTranslationProvider EditorTranslationProvider { get; set; }
        string MostSignificantStructureContextType { get; set; }
    }
}
