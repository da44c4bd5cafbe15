/*
 * Collects track-changes revision marker tags for content controls during parsing. Each method
 * reads the current custom revision scope. It returns early when that scope lies outside a
 * revision, or when track changes are applied before opening. Otherwise it records a tag in the
 * content control parser context.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls.TrackChanges
{
    /// <summary>
    /// This service controls logic concerned with configuring track changes revision marker within SDT/Content Controls
    /// </summary>
    internal class SdtContentTrackChangesService : ContentControlTrackChangesService
    {
        private readonly Context.ContentControls.ContentControlParserContext _contentControlContext;
        private readonly Context.DocxParserContext _docxParserContext;
        private readonly Core.Context.CustomRevisionMarkerScopeContext _revisionMarkerScope;
        public SdtContentTrackChangesService(
            Context.DocxParserContext docxParserContext,
            Context.ContentControls.ContentControlParserContext contentControlContext,
            Core.Context.CustomRevisionMarkerScopeContext revisionMarkerScope)
        {
            _docxParserContext = docxParserContext;
            _contentControlContext = contentControlContext;
            _revisionMarkerScope = revisionMarkerScope;
        }
        public virtual void ConsumeRevisionStartTag()
        {
            var currentScope = _revisionMarkerScope.CurrentScope();

            // IsOutsideRevisionScope is inherited from ContentControlTrackChangesService; when it
            // is true, nothing is collected.
            if (IsOutsideRevisionScope(currentScope))
                return;
            // When this setting is on, no revision marker tags are gathered for content controls.
            if (_docxParserContext.CommonSettings.ApplyTrackChangesBeforeOpening)
                return;

            // The start tag is the scope's string form, passed as is to the content control
            // context.
            _contentControlContext.CollectRevisionMarkerTag(currentScope.ToString());
        }

        public virtual void AnticipateRevisionEndTag()
        {
            var currentScope = _revisionMarkerScope.CurrentScope();

            if (IsOutsideRevisionScope(currentScope))
                return;
            if (_docxParserContext.CommonSettings.ApplyTrackChangesBeforeOpening)
                return;

            // The end tag is built from the scope by the inherited CreateRevisionEndTagFrom,
            // unlike the start tag. It goes into the same collection as start tags.
            string revisionEndTag = CreateRevisionEndTagFrom(currentScope);
            _contentControlContext.CollectRevisionMarkerTag(revisionEndTag);
        }
    }
}
