/*
 * Handles the start tag of a tracked deletion range met while a content control is read. If the
 * base class's IsOutsideRevisionScope check accepts the current scope, it either sets a flag on
 * the content control context or stores the scope's markup and a Delete revision marker there.
 * While that marker is CurrentRevisionMarker, CreateContentControlPlaceholder puts its placeholder
 * inside it and adds the marker to the current container. This lasts until
 * ClearCurrentRevisionMarker.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls.TrackChanges
{
    /// <summary>
    /// A content control that starts inside a tracked deletion range (w:customXmlDelRangeStart): its content is put in a deleted revision marker, and
    /// the range's start tag is kept for the writer. With track changes applied, the content is
    /// dropped.
    /// </summary>
    internal class SdtDeletedTrackChangesService : SdtTrackChangesService
    {
        private readonly ContentControlParserContext _contentControlContext;
        private readonly DocxParserContext _docxParserContext;
        private readonly CustomRevisionMarkerScopeContext _revisionMarkerScope;
        private readonly Func<IDocumentItemFactory> _documentItemFactory;

        public SdtDeletedTrackChangesService(ContentControlParserContext contentControlContext, DocxParserContext docxParserContext,
            CustomRevisionMarkerScopeContext revisionMarkerScope, StructureDocumentTagTypeService sdtTagTypeService,
            Func<IDocumentItemFactory> documentItemFactory)
            : base(contentControlContext, docxParserContext, revisionMarkerScope, sdtTagTypeService)
        {
            _contentControlContext = contentControlContext;
            _docxParserContext = docxParserContext;
            _revisionMarkerScope = revisionMarkerScope;
            _documentItemFactory = documentItemFactory;
        }

        public override void ConsumeRevisionStartTag()
        {
            // The scope is the range start entity currently open. A scope the base check rejects
            // leaves the context untouched.
            var scope = _revisionMarkerScope.CurrentScope();
            if (IsOutsideRevisionScope(scope))
            {
                return;
            }

            // When track changes are applied, only the flag is set. No tag is collected and no
            // marker is made, so CurrentRevisionMarker keeps whatever value it had.
            if (_docxParserContext.CommonSettings.ApplyTrackChangesBeforeOpening)
            {
                _contentControlContext.HasApplicableDeletedContent = true;
                return;
            }

            // The tag's markup comes from scope.ToString(). It is collected before the new marker
            // replaces any previous one.
            _contentControlContext.CollectRevisionMarkerTag(scope.ToString());
            _contentControlContext.CurrentRevisionMarker = CreateRevisionMarker(scope);
        }

        public override void ClearCurrentRevisionMarker()
        {
            // After clearing, later placeholders go straight into the current container instead of
            // into a revision marker.
            _contentControlContext.CurrentRevisionMarker = null;
        }

        private IRevisionMarker CreateRevisionMarker(Entity scope)
        {
            var factory = _documentItemFactory();
            var properties = factory.CreateRevisionProperties(RevisionType.Delete);
            properties.Author = scope.GetAttributeValue("w:author");
            // A w:date with an offset is converted to UTC, and one without an offset is taken as
            // UTC. A missing or unparsable date leaves Date unset, while Author is still copied,
            // even when it is absent.
            if (System.DateTime.TryParse(scope.GetAttributeValue("w:date"), CultureInfo.InvariantCulture,
                    DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var date))
            {
                properties.Date = date;
            }

            return factory.CreateRevision(properties);
        }
    }
}
