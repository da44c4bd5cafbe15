/*
 * Marks each markup comment entity, meaning EntityType.Comment, as already handled in
 * DocxWriterContext and writes nothing for it. Other routes test entity names, whereas this route
 * matches only on the entity type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
	internal class CommentEntityTypeRoute : IRoute<Entity>
	{
		private readonly DocxWriterContext _docxWriterContext;

		public CommentEntityTypeRoute(DocxWriterContext docxWriterContext)
		{
			_docxWriterContext = docxWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.EntityType == EntityType.Comment;
		}

		public void Handle(Entity entity)
		{
			_docxWriterContext.EntityWasAlreadyHandled = true;
		}
	}
}
