/*
 * Adapts the shared paragraph-unit text extractor for PowerPoint by giving it the PowerPoint
 * visitor, which sends comment markers to both the classic and modern comment processors before
 * visiting their children.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer
{
	internal class PowerPointParagraphUnitTextExtractor : ParagraphUnitTextExtractor
	{
		public PowerPointParagraphUnitTextExtractor(ActiveContentParagraphService activeContentParagraphService, PowerPointTextExtractorVisitor powerPointTextExtractorVisitor, ITextConversionService textConversionService)
			: base(activeContentParagraphService, powerPointTextExtractorVisitor, textConversionService)
		{
		}
	}
}
