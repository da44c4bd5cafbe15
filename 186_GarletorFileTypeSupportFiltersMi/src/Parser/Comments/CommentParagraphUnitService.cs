/*
 * Turns a parsed PowerPoint comment into a paragraph unit and hands it to the bilingual content
 * handler, in one of two forms. OutputTranslatableComment puts the comment text into the unit's
 * source, with its id and author id as context metadata, so the text can be translated.
 * OutputStudioComment instead attaches it as a low-severity framework comment that carries the
 * author name and date. Both forms build the unit with the same comment context, and both skip
 * comments with null or empty content.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
	internal class CommentParagraphUnitService
	{
		private readonly GarletorFrameworkService _garletorFrameworkService;
		/// <summary>
		/// This is kept as a factory and invoked at output time, so each unit goes to whichever
		/// handler is current when it is emitted.
		/// </summary>
		private readonly Func<IBilingualContentHandler> _contentHandler;

		public CommentParagraphUnitService(GarletorFrameworkService garletorFrameworkService, Func<IBilingualContentHandler> contentHandler)
		{
			_garletorFrameworkService = garletorFrameworkService;
			_contentHandler = contentHandler;
		}

		public void OutputTranslatableComment(Comment comment)
		{
			if (string.IsNullOrEmpty(comment.Content))
			{
				return;
			}

			var paragraphUnit = CreateCommentParagraphUnit();
			AddSourceContentToParagraphUnit(paragraphUnit, comment);
			SetMetadata(paragraphUnit, comment);

			OutputCommentParagraphUnit(paragraphUnit);
		}


		public void OutputStudioComment(Comment comment)
		{
			if (string.IsNullOrEmpty(comment.Content))
			{
				return;
			}

			var studioComment = _garletorFrameworkService.CreateComment(comment.Content, comment.Author.Name, Severity.Low);
			studioComment.Date = GetCommentDateInLocalTime(comment);

			var paragraphUnit = CreateCommentParagraphUnit();
			paragraphUnit.Properties.Comments = _garletorFrameworkService.CreateCommentProperties();
			paragraphUnit.Properties.Comments.Add(studioComment);

			OutputCommentParagraphUnit(paragraphUnit);
		}

		/// <summary>
		/// Reads Date as wall-clock time at an offset of minus TimeZoneBias minutes, then converts
		/// it through UTC to this machine's local time. For example, Date 10:00 with a bias of 60
		/// gives offset -01:00, which is 11:00 UTC. The offset must stay within ±14 hours, or the
		/// DateTimeOffset constructor throws.
		/// </summary>
		private static DateTime GetCommentDateInLocalTime(Comment comment)
		{
			var dateTimeInUtcFall = new DateTimeOffset(comment.Date, TimeSpan.FromMinutes(-comment.TimeZoneBias));
			return dateTimeInUtcFall.UtcDateTime.ToLocalTime();
		}

		private IParagraphUnit CreateCommentParagraphUnit()
		{
			var contexInfo = _garletorFrameworkService.CreateContextInfo("garletor:comment");
			return _garletorFrameworkService.CreateCustomParagraphUnit(contexInfo);
		}

		private void AddSourceContentToParagraphUnit(IParagraphUnit paragraphUnit, Comment comment)
		{
			var textContent = _garletorFrameworkService.CreateText(comment.Content);
			paragraphUnit.Source.Add(textContent);
		}

		private static void SetMetadata(IParagraphUnit paragraphUnit, Comment comment)
		{
			paragraphUnit.SetDefaultContextMetadata(CommentsConstants.CommentIdMetaKey, comment.CommentId.ToString());
			paragraphUnit.SetDefaultContextMetadata(CommentsConstants.CommentAuthorIdMetaKey, comment.Author.Id.ToString());
		}

		private void OutputCommentParagraphUnit(IParagraphUnit paragraphUnit)
		{
			_contentHandler().ProcessParagraphUnit(paragraphUnit);
		}
	}
}
