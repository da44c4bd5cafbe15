/*
 * Applies tracked-change handling to entities found in a content control's inner XML. When
 * ApplyTrackChangesBeforeOpening is on, w:ins and w:del markup is removed from the structured
 * document tag content. A w:del end tag also drops everything collected inside the deleted
 * revision. Custom XML insert and delete range markers are removed whether or not the setting is
 * on.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
	class ApplyTrackChangesParserStdInnerXmlRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly ContentControlParserContext _contentControlContext;

		/// <summary>
		/// Revision wrappers that are removed only when track changes are applied before opening.
		/// </summary>
		private readonly List<string> _revisionTagNames = new List<string>
		{
			"w:ins",
			"w:del"
		};

		/// <summary>
		/// Range markers that are removed unconditionally, whatever the setting.
		/// </summary>
		private readonly List<string> _deleteAllTimes = new List<string>
		{
			"w:customXmlInsRangeEnd",
			"w:customXmlInsRangeStart",
			"w:customXmlDelRangeEnd",
			"w:customXmlDelRangeStart"
		};

		public ApplyTrackChangesParserStdInnerXmlRoute(DocxParserContext docxParserContext,
													   ContentControlParserContext contentControlContext)
		{
			_docxParserContext = docxParserContext;
			_contentControlContext = contentControlContext;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			// A w:del start tag is left alone until its end tag arrives, and then the context
			// removes the entities inside the deleted revision. A w:del that is neither a start
			// nor an end tag falls through to the removal below.
			if (entity.Name == "w:del" && _docxParserContext.CommonSettings.ApplyTrackChangesBeforeOpening)
			{
				if (entity.IsStartTag())
				{
					return;
				}

				if (entity.IsEndTag())
				{
					_contentControlContext.RemoveEntitiesInsideDeletedRevision();
					return;
				}
			}

			if (_revisionTagNames.Contains(entity.Name) && _docxParserContext.CommonSettings.ApplyTrackChangesBeforeOpening)
			{
				_contentControlContext.RemoveStdContentEntity(entity);
			}

			if (_deleteAllTimes.Contains(entity.Name))
			{
				_contentControlContext.RemoveStdContentEntity(entity);
			}
		}
	}
}
