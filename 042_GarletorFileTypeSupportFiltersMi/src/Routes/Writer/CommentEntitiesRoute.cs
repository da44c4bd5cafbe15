/*
 * Writes Word comment entities, meaning any name starting with "w:comment", to the output. Handle
 * first asks ReplaceTargetContentService whether the entity may be written. If so, it marks the
 * entity handled and writes its text through a newly invoked writer factory. Comment range markers
 * are the exception and are dropped when comments are not extracted for translation.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
	internal class CommentEntitiesRoute : IRoute<Entity>
	{
		private readonly DocxWriterContext _docxWriterContext;
		private readonly Func<TextWriter> _writerFactory;
		private readonly ReplaceTargetContentService _replaceTargetContentService;

		public CommentEntitiesRoute(DocxWriterContext docxWriterContext, ReplaceTargetContentService replaceTargetContentService, Func<TextWriter> writerFactory)
		{
			_docxWriterContext = docxWriterContext;
			_replaceTargetContentService = replaceTargetContentService;
			_writerFactory = writerFactory;
		}

		public bool CanHandle(Entity entity)
		{
			return IsCommentEntity(entity);
		}

		public void Handle(Entity entity)
		{
			// A refused entity returns without setting EntityWasAlreadyHandled.
			if (!_replaceTargetContentService.CanWriteEntity(entity))
			{
				return;
			}

			_docxWriterContext.EntityWasAlreadyHandled = true;
			// Dropped ranges are still marked handled, so nothing is written for them.
			if (IsRemovableCommentRange(entity))
			{
				return;
			}
			_writerFactory.Invoke().Write(entity.ToString());
		}

		private static bool IsCommentEntity(Entity entity)
		{
			return entity.Name.StartsWith("w:comment", StringComparison.Ordinal);
		}

		private static bool IsCommentRangeEntity(Entity entity)
		{
			return entity.Name.StartsWith("w:commentRange", StringComparison.Ordinal);
		}

		private bool IsRemovableCommentRange(Entity entity)
		{
			// Example: with ExtractCommentsForTranslation false, w:commentRangeStart and
			// w:commentRangeEnd are removable, while w:commentReference is still written. With the
			// setting true, every comment entity that passes the write check is written.
			return !_docxWriterContext.CommonSettings.ExtractCommentsForTranslation && IsCommentRangeEntity(entity);
		}
	}
}
