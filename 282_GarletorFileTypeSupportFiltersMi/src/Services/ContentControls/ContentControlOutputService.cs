/*
 * Emits a content control's paragraph units through the paragraph unit output service, with the
 * title first and then the body units. Before each body unit is output, its default context
 * receives metadata: location and owning-document entries for locked controls and placeholder
 * paragraphs, and an IsSdtBlock flag from the tag type service. The entry point stores the locked
 * bounds in fields so the helpers can read them, and they stay until the next call.
 */
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
	internal class ContentControlOutputService
	{
		private readonly DocxParserContext _docxParserProcessingContext;
		private readonly ContentControlParserContext _contentControlParserContext;
		private readonly ParagraphUnitOutputService _output;
		private readonly StructureDocumentTagTypeService _structureDocumentTagTypeService;
		/// <summary>
		/// Bounds of the locked content control, stored by the entry point and written as
		/// invariant-culture strings into StartsAt and EndsAt.
		/// </summary>
		private int _lockedContentControlStartsAt;
		private int _lockedContentControlEndsAt;

		public ContentControlOutputService(DocxParserContext docxParserProcessingContext, ContentControlParserContext contentControlParserContext, ParagraphUnitOutputService output, StructureDocumentTagTypeService structureDocumentTagTypeService)
		{
			_docxParserProcessingContext = docxParserProcessingContext;
			_contentControlParserContext = contentControlParserContext;
			_output = output;
			_structureDocumentTagTypeService = structureDocumentTagTypeService;
		}

		public virtual void OutputContentControlParagraphUnits(IEnumerable<IParagraphUnit> paragraphUnits, IParagraphUnit titleParagraphUnit, int lockedContentControlStartsAt, int lockedContentControlEndsAt)
		{
			_lockedContentControlStartsAt = lockedContentControlStartsAt;
			_lockedContentControlEndsAt = lockedContentControlEndsAt;

			OutputTitleParagraph(titleParagraphUnit);
			OutputParagraphUnits(paragraphUnits);
		}

		/// <summary>
		/// Unpacks the transfer object into the four-argument overload.
		/// </summary>
		public virtual void OutputContentControlParagraphUnits(ContentControlDto contentControlFeatures)
		{
			OutputContentControlParagraphUnits(contentControlFeatures.ParagraphUnits, contentControlFeatures.TitleParagraphUnit,
				contentControlFeatures.LockedContentControlStartsAt, contentControlFeatures.LockedContentControlEndsAt);
		}

		private void OutputTitleParagraph(IParagraphUnit titleParagraphUnit)
		{
			// A null title is skipped, and the title is never given metadata.
			if (titleParagraphUnit != null)
			{
				_output.DirectOutput(titleParagraphUnit);
			}
		}

		private void OutputParagraphUnits(IEnumerable<IParagraphUnit> paragraphUnits)
		{
			foreach (var paragraphUnit in paragraphUnits)
			{
				SetMetaData(paragraphUnit);
				_output.DirectOutput(paragraphUnit);
			}
		}

		private void SetMetaData(IParagraphUnit paragraphUnit)
		{
			// Only these two marker keys lead to location and document metadata; other units go
			// straight to the IsSdtBlock check.
			if (paragraphUnit.DefaultContextContainsMetadata("LockedContentControlParagraph") ||
				paragraphUnit.DefaultContextContainsMetadata("ContentControlParagraphForPlaceholder"))
			{
				SetLocationDetailsMetadata(paragraphUnit);
				SetDocumentMetadata(paragraphUnit);
			}
			// An existing IsSdtBlock value is kept; otherwise the bool is stored in its string
			// form, "True" or "False".
			if (!paragraphUnit.DefaultContextContainsMetadata("IsSdtBlock"))
			{
				paragraphUnit.SetDefaultContextMetadata("IsSdtBlock", IsBlockContentControl());
			}
		}

		private void SetDocumentMetadata(IParagraphUnit paragraphUnit)
		{
			var metadataParentKeyValuePair = _docxParserProcessingContext.HeaderOrFooterFileMeta;
			// When a header or footer entry is present, its key and value are written, overwriting
			// any entry with the same key, and the document default is skipped.
			if (metadataParentKeyValuePair.Key != null)
			{
				paragraphUnit.SetDefaultContextMetadata(metadataParentKeyValuePair.Key, metadataParentKeyValuePair.Value);
				return;
			}
			// Otherwise the main body part path is used, unless a document entry already exists.
			if (!paragraphUnit.DefaultContextContainsMetadata("document"))
			{
				paragraphUnit.SetDefaultContextMetadata("document", "word\\document.xml");
			}
		}

		private void SetLocationDetailsMetadata(IParagraphUnit paragraphUnit)
		{
			if (!paragraphUnit.DefaultContextContainsMetadata("StartsAt"))
			{
				paragraphUnit.SetDefaultContextMetadata("StartsAt", _lockedContentControlStartsAt.ToString(CultureInfo.InvariantCulture));
			}
			// EndsAt is added only when the parser context reports locked level zero, while
			// StartsAt has no such check. Example: with bounds 12 and 40 at level zero, a unit
			// lacking both entries gets "12" and "40".
			if (!paragraphUnit.DefaultContextContainsMetadata("EndsAt") && _contentControlParserContext.IsLockedContentControlLevelZero())
			{
				paragraphUnit.SetDefaultContextMetadata("EndsAt", _lockedContentControlEndsAt.ToString(CultureInfo.InvariantCulture));
			}
		}

		private string IsBlockContentControl()
		{
			return _structureDocumentTagTypeService.IsBlockContentControl().ToString();
		}
	}
}
