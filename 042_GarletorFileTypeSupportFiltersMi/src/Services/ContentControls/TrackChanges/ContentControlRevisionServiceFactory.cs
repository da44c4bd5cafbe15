/*
 * Chooses which SdtTrackChangesService handles a w:sdt entity, resolving it from the container. At
 * a start or empty w:sdt, the choice follows the innermost custom revision scope. At a closing
 * w:sdt, it follows the revision type of the marker recorded in the parser context. Every other
 * entity gets EmptyTrackChangesService, whose handlers do nothing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls.TrackChanges
{
	internal class ContentControlRevisionServiceFactory
	{
		private readonly Container _container;
		private readonly ContentControlParserContext _contentControlParserContext;
		private readonly CustomRevisionMarkerScopeContext _revisionScopeContext;

		public ContentControlRevisionServiceFactory(Container container, ContentControlParserContext contentControlParserContext, CustomRevisionMarkerScopeContext revisionScopeContext)
		{
			_container = container;
			_contentControlParserContext = contentControlParserContext;
			_revisionScopeContext = revisionScopeContext;
		}

		public SdtTrackChangesService GetService(Entity entity)
		{
			if (entity.IsStartOrEmptyTag() && entity.Name == "w:sdt")
			{
				return GetServiceByRevisionScope();
			}

			// Without a recorded marker there is nothing to close, so the closing tag falls
			// through to the empty service.
			if (entity.IsEndTag() && entity.Name == "w:sdt" && _contentControlParserContext.CurrentRevisionMarker != null)
			{
				return GetServiceByRevisonType();
			}

			return _container.Resolve<EmptyTrackChangesService>();
		}

		private SdtTrackChangesService GetServiceByRevisionScope()
		{
			var currentRevisionScope = _revisionScopeContext.CurrentScope();

			if (currentRevisionScope == null)
			{
				return _container.Resolve<EmptyTrackChangesService>();
			}

			// Only an insert range counts as inserted; any other open scope name is handled as a
			// deletion.
			if (currentRevisionScope.Name == "w:customXmlInsRangeStart")
			{
				return _container.Resolve<SdtInsertedTrackChangesService>();
			}

			return _container.Resolve<SdtDeletedTrackChangesService>();
		}

		private SdtTrackChangesService GetServiceByRevisonType()
		{
			var currentRevisionMarker = _contentControlParserContext.CurrentRevisionMarker;

			if (currentRevisionMarker == null)
			{
				return _container.Resolve<EmptyTrackChangesService>();
			}

			// Moved revisions are treated like insertions; every other revision type falls to the
			// deleted service.
			if (currentRevisionMarker.Properties.RevisionType == Framework.BilingualApi.RevisionType.Insert
			    || currentRevisionMarker.Properties.RevisionType == Framework.BilingualApi.RevisionType.Inserted 
			    || currentRevisionMarker.Properties.RevisionType == Framework.BilingualApi.RevisionType.Moved)
			{
				return _container.Resolve<SdtInsertedTrackChangesService>();
			}
			return _container.Resolve<SdtDeletedTrackChangesService>();
		}		
	}
}
