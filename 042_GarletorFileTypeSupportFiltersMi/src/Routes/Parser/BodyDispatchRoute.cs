/*
 * Marks a w:body entity handled and sends its entity type, with the body dispatch configuration,
 * to the active-dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class BodyDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly BodyDispatchConfiguration _bodyDispatchConfiguration;

		public BodyDispatchRoute(
			DocxParserContext context, 
			ActiveDispatchRoutesService activeDispatch, 
			BodyDispatchConfiguration bodyDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_bodyDispatchConfiguration = bodyDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// Matching only on the name means the closing w:body tag is dispatched as well as the
			// opening one.
			return entity.Name == "w:body";
		}

		public void Handle(Entity entity)
		{
			// Marking happens first, and the route does no scope check, so a w:body anywhere in
			// the stream is taken.
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _bodyDispatchConfiguration);
		}
	}
}
