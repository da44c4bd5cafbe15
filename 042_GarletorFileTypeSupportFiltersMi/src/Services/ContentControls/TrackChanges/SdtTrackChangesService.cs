/*
 * Base for the insert and delete handlers that carry custom-XML revision ranges across SDT content
 * controls. Closing range tags are built from the current revision scope and gathered in the
 * content-control parser context. Those gathered tags are then attached as "RevisionMarkers"
 * metadata on the tag pairs of the current container. Consuming start tags and clearing the
 * current marker are left to subclasses.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls.TrackChanges
{
    /// <summary>
    /// This service controls logic concerned with configuring track changes revision marker within SDT/Content Controls
    /// </summary>
    internal abstract class SdtTrackChangesService : ContentControlTrackChangesService
    {
        private readonly Context.ContentControls.ContentControlParserContext _contentControlContext;
        private readonly DocxParserContext _docxParserContext;
        private readonly Core.Context.CustomRevisionMarkerScopeContext _revisionMarkerScope;
        private readonly StructureDocumentTagTypeService _sdtTagTypeService;
        protected SdtTrackChangesService(
            Context.ContentControls.ContentControlParserContext contentControlContext,
            DocxParserContext docxParserContext,
            Core.Context.CustomRevisionMarkerScopeContext revisionMarkerScope,
            StructureDocumentTagTypeService sdtTagTypeService)
        {
            _contentControlContext = contentControlContext;
            _docxParserContext = docxParserContext;
            _revisionMarkerScope = revisionMarkerScope;
            _sdtTagTypeService = sdtTagTypeService;
        }

        public abstract void ConsumeRevisionStartTag();

        public virtual void AnticipateRevisionEndTag()
        {
            // When track changes are accepted before opening, no closing range tag is collected.
            if (_docxParserContext.CommonSettings.ApplyTrackChangesBeforeOpening)
                return;

            var scope = _revisionMarkerScope.CurrentScope();
            // Assumes a scope is open; a null scope would fail when its id attribute is read.
            var revisionEndTag = CreateRevisionEndTagFrom(scope);

            _contentControlContext.CollectRevisionMarkerTag(revisionEndTag);
        }

        public virtual void SetCollectedRevisionTagsAsMetadata()
        {
            // Block content controls, and controls that already carry a revision marker, are
            // skipped, so only inline tag pairs receive the metadata.
            if (NotInlineTagPair())
                return;

            SetMetadataOnContentControlsFrom(_docxParserContext.CurrentContainer);
        }

        public abstract void ClearCurrentRevisionMarker();

        private bool NotInlineTagPair()
        {
            return _sdtTagTypeService.IsBlockContentControl()
                   || _contentControlContext.CurrentRevisionMarker.Any();
        }

        private void SetMetadataOnContentControlsFrom(IAbstractMarkupDataContainer container)
        {
            // Only direct children of the container are visited, and among them only tag pairs
            // receive the metadata; nested items are not reached.
            foreach (IAbstractMarkupData item in container)
            {
                if (item is ITagPair)
                    (item as IAbstractTag).TagProperties.SetMetaData(
                        "RevisionMarkers",
                        _contentControlContext.GetCollectedRevisionTags()
                    );
            }
        }
    }
}
