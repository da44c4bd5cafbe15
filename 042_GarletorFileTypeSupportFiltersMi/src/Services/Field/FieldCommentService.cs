/*
 * Adjusts comment markup inside the field currently being parsed, taken from the field parser
 * context. Range start markers are moved to the front of the field content and range end markers
 * to its end. When comments are not extracted for translation, all three kinds are dropped: the
 * markers, and the runs holding comment references in the field's Type and Value lists.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
	internal class FieldCommentService
	{
		private readonly FieldParserContextFactory _fieldParserContextFactory;
		private readonly DocxParserContext _docxParserContext;

		public FieldCommentService(FieldParserContextFactory fieldParserContextFactory, DocxParserContext docxParserContext)
		{
			_fieldParserContextFactory = fieldParserContextFactory;
			_docxParserContext = docxParserContext;
		}

		public virtual void TakeOutsideCommentsFromField()
		{
			var fieldContent = _fieldParserContextFactory.Context.CurrentField;
			// Starts are handled before ends, and reference cleanup comes last; when comments are
			// extracted, that cleanup exits immediately.
			TakeOutsideStartCommentsRangeFromField(fieldContent);
			TakeOutsideEndCommentsRangeFromField(fieldContent);
			RemoveCommentReference(fieldContent);
		}

		/// <summary>
		/// Each start marker is removed from where it was. It is reinserted at index 0 only when
		/// comments are extracted, so starts A then B end up as B, A at the front.
		/// </summary>
		private void TakeOutsideStartCommentsRangeFromField(IFieldContent fieldContent)
		{
			var startCommentsRange = fieldContent.EntireContent.Where(x => x.Name == "w:commentRangeStart");
			foreach (var comment in startCommentsRange)
			{
				fieldContent.Remove(comment);
				if (_docxParserContext.CommonSettings.ExtractCommentsForTranslation)
					fieldContent.Insert(0, comment);
			}
		}

		/// <summary>
		/// End markers are appended after the field content, mirroring the start markers, or just
		/// dropped when comments are not extracted.
		/// </summary>
		private void TakeOutsideEndCommentsRangeFromField(IFieldContent fieldContent)
		{
			var endCommentsRange = fieldContent.EntireContent.Where(x => x.Name == "w:commentRangeEnd");
			foreach (var comment in endCommentsRange)
			{
				fieldContent.Remove(comment);
				if (_docxParserContext.CommonSettings.ExtractCommentsForTranslation)
					fieldContent.Add(comment);
			}
		}

		private void RemoveCommentReference(IFieldContent fieldContent)
		{
			// When comments are extracted, the references stay in place.
			if (_docxParserContext.CommonSettings.ExtractCommentsForTranslation)
				return;
			var commentReferences = fieldContent.EntireContent.Where(x => x.Name == "w:commentReference");
			foreach (var commentReference in commentReferences)
			{
				RemoveCommentReferenceRun(commentReference, fieldContent.Type);
				RemoveCommentReferenceRun(commentReference, fieldContent.Value);
			}
		}

		/// <summary>
		/// Both the Type and Value lists are searched, because the reference may sit in either one.
		/// </summary>
		private void RemoveCommentReferenceRun(Entity commentReferenceEntity, IList<Entity> entities)
		{
			//Remove parent run
			var entityPosition = commentReferenceEntity.Position;
			// The enclosing run is the nearest run start before the reference's Position and the
			// nearest run end after it. For a start at 3, a reference at 5 and an end at 7,
			// entries 3 through 7 are removed.
			var startRun = entities.LastOrDefault(e => e.IsStartOfRunTag() && e.Position < entityPosition);
			var endRun = entities.FirstOrDefault(e => e.IsEndOfRunTag() && e.Position > entityPosition);
			entities.RemoveAll(e => e.IsBetweenIncluding(startRun, endRun));
		}
	}
}
