/*
 * Writes DOCX bookmark entities, meaning any entity whose name starts with "w:bookmark" under an
 * ordinal comparison, through a writer taken from the factory at each write. Handle drops closing
 * tags and rewrites other non-empty tags as self-closing. It then asks ReplaceTargetContentService
 * whether the entity may be written. If so, it marks the entity handled in DocxWriterContext and
 * writes it unless it is a GoBack bookmark.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
	/// <summary>
	/// Rewrites the DOCX bookmark entities into the output file.
	/// The given importance is that the original values is written. <see cref="BookmarkService.GetBookmarkNameValue"/>
	/// </summary>
	internal class BookmarkEntitiesRoute : IRoute<Entity>
	{
		private readonly DocxWriterContext _docxWriterContext;
		private readonly Func<TextWriter> _writerFactory;
		private readonly ReplaceTargetContentService _replaceTargetContentService;
		private readonly BookmarkService _bookmarkService;

		public BookmarkEntitiesRoute(DocxWriterContext docxWriterContext, ReplaceTargetContentService replaceTargetContentService, BookmarkService bookmarkService, Func<TextWriter> writerFactory)
		{
			_docxWriterContext = docxWriterContext;
			_writerFactory = writerFactory;
			_bookmarkService = bookmarkService;
			_replaceTargetContentService = replaceTargetContentService;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name.StartsWith("w:bookmark", StringComparison.Ordinal);
		}

		public void Handle(Entity entity)
		{
			// Closing tags are marked handled and never written. Start tags become self-closing
			// below, so no separate closing tag appears in the output.
			if (entity.IsEndTag())
			{
				_docxWriterContext.EntityWasAlreadyHandled = true;
				return;
			}

			// The entity is changed in place before the write check, so even an entity that is
			// then refused stays self-closing.
			if (entity.EntityType != EntityType.EmptyTag)
			{
				entity.EntityType = EntityType.EmptyTag;
				//add slash as placeholder entity must be stand alone entity
				entity.Tokens.Insert(entity.Tokens.Count - 1, new Token("/", TokenType.TextToken));
			}

			// A refused entity returns without setting EntityWasAlreadyHandled.
			if (!_replaceTargetContentService.CanWriteEntity(entity))
			{
				return;
			}

			_docxWriterContext.EntityWasAlreadyHandled = true;
			// GoBack bookmarks are marked handled but no text is written for them.
			if (IsEntityGoBackBookmark(entity))
			{
				return;
			}

			_writerFactory.Invoke().Write(entity.ToString());
		}

		/// <summary>
		/// Only w:bookmarkStart and w:bookmarkEnd go on to the name lookup. Any other w:bookmark*
		/// name returns false here, because IsBookmark is true for names that are neither of those
		/// two.
		/// </summary>
		private bool IsEntityGoBackBookmark(Entity entity)
		{
			if (IsBookmark(entity))
			{
				return false;
			}
			string name = _bookmarkService.GetBookmarkNameValue(entity);
			return _bookmarkService.IsGoBackBookmark(name);
		}

		private bool IsBookmark(Entity entity)
		{
			return entity.Name != "w:bookmarkStart" && entity.Name != "w:bookmarkEnd";
		}
	}
}
