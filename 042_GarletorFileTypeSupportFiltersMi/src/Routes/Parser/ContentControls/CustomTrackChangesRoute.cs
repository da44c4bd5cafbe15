/*
 * Tracks custom XML revision ranges inside content controls. It opens a scope on each insert or
 * delete range start marker, passing the marker entity. It closes the current scope on each insert
 * or delete range end marker. The scope state lives in the shared
 * CustomRevisionMarkerScopeContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
	class CustomTrackChangesRoute : IRoute<Entity>
	{
		private readonly CustomRevisionMarkerScopeContext _revisionMarkerScopeContext;

		public CustomTrackChangesRoute(CustomRevisionMarkerScopeContext revisionMarkerScopeContext)
		{
			_revisionMarkerScopeContext = revisionMarkerScopeContext;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			if (IsRevisionStartTag(entity) && entity.IsStartOrEmptyTag())
			{
				_revisionMarkerScopeContext.EnterScope(entity);
			}

			// End markers are also required to be start or empty tags, so an end tag of a marker
			// element never exits a scope.
			if (IsRevisionEndTag(entity) && entity.IsStartOrEmptyTag())
			{
				_revisionMarkerScopeContext.ExitScope();
			}
		}

		private bool IsRevisionEndTag(Entity entity)
		{
			return entity.Name == "w:customXmlInsRangeEnd"
				   || entity.Name == "w:customXmlDelRangeEnd";
		}

		private bool IsRevisionStartTag(Entity entity)
		{
			return entity.Name == "w:customXmlInsRangeStart"
				   || entity.Name == "w:customXmlDelRangeStart";
		}
	}
}
