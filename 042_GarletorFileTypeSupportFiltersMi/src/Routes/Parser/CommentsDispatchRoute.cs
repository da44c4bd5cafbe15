/*
 * Marks every entity named as the comments container as handled on the parser context, whether it
 * is a start or an end tag. No other processing is done for it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using TagConstants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.TagConstants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class CommentsDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;

		public CommentsDispatchRoute(DocxParserContext context)
		{
			_context = context;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == TagConstants.Ename_Comments;
		}

		public void Handle(Entity entity)
		{
			_context.SetEntityHandled();
		}
	}
}
