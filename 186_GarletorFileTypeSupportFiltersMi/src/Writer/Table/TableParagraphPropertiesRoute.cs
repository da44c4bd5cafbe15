/*
 * Sets the alignment and direction of paragraphs inside table cells to match the target language.
 * The route takes pPr start or empty tags whose parents include p, txBody and tc in that sequence.
 * It records on TableWriterContext that table paragraph properties were updated. Unless the table
 * is hidden, it overwrites algn and rtl for every such paragraph.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table
{
	internal class TableParagraphPropertiesRoute : IRoute<Entity>
	{
		private readonly TableWriterContext _tableWriterContext;
		private readonly PowerPointWriterContext _powerPointWriterContext;
		private readonly EntityScopeContext _scopeContext;

		public TableParagraphPropertiesRoute(PowerPointWriterContext powerPointWriterContext, TableWriterContext tableWriterContext, EntityScopeContext scopeContext)
		{
			_tableWriterContext = tableWriterContext;
			_powerPointWriterContext = powerPointWriterContext;
			_scopeContext = scopeContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!IsParagraphPropertiesStartOrEmptyTag(entity))
			{
				return false;
			}

			if (!IsInTableCellScope())
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// The flag is set before the hidden check, so even hidden tables report that their
		/// paragraph properties were seen.
		/// </summary>
		public void Handle(Entity entity)
		{
			_tableWriterContext.TableParagraphPropertiesWasUpdated = true;
			if (_tableWriterContext.IsHiddenTable)
			{
				return;
			}

			SetAlignmentAndRtlAttributes(entity);
		}

		private void SetAlignmentAndRtlAttributes(Entity entity)
		{
			// Any existing alignment is replaced. For example, algn="ctr" becomes "r" with rtl
			// true for a bidi target, and "l" with rtl false otherwise.
			if (LanguageCulture.IsBidiLanguage(_powerPointWriterContext.TargetLanguage))
			{
				OverrideAlignmentAndRtlAttributes(entity, "r", true);
			}
			else
			{
				OverrideAlignmentAndRtlAttributes(entity, "l", false);
			}
		}

		private static void OverrideAlignmentAndRtlAttributes(Entity entity, string alignmentType, bool rtlValue)
		{
			entity.AddOrSetAttribute("algn", alignmentType);
			entity.AddOrSetNumericBooleanAttribute("rtl", rtlValue);
		}

		private static bool IsParagraphPropertiesStartOrEmptyTag(Entity entity)
		{
			return entity.LocalNameIs("pPr") && entity.IsStartOrEmptyTag();
		}

		private bool IsInTableCellScope()
		{
			// Limits the route to cell text, so paragraphs in ordinary text boxes keep their own
			// alignment.
			return _scopeContext.HasSequenceInParents("p", "txBody", "tc");
		}
	}
}
