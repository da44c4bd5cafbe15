/*
 * Collects paragraph units that belong to slide masters. CanHandle keeps only units whose default
 * context carries the slide-master relative-path metadata. Handle stores each such unit in
 * DrawingTextWriterContext and raises a flag on SlideMastersWriterContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters
{
	internal class SlideMasterParagraphUnitRoute : IRoute<ParagraphUnitFound>
	{
		private readonly DrawingTextWriterContext _drawingTextWriterContext;
		private readonly SlideMastersWriterContext _slideMastersWriterContext;

		public SlideMasterParagraphUnitRoute(DrawingTextWriterContext drawingTextWriterContext, SlideMastersWriterContext slideMastersWriterContext)
		{
			_drawingTextWriterContext = drawingTextWriterContext;
			_slideMastersWriterContext = slideMastersWriterContext;
		}

		public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
		{
			var paragraphUnit = paragraphUnitFound.ParagraphUnit;
			// A unit whose default context lacks this metadata key is declined here, whatever else
			// it contains.
			if (!paragraphUnit.DefaultContextContainsMetadata(SlideMasterConstants.SlideMasterRelativePathMetaKey))
			{
				return false;
			}

			return true;
		}

		public void Handle(ParagraphUnitFound paragraphUnitFound)
		{
			var paragraphUnit = paragraphUnitFound.ParagraphUnit;

			_drawingTextWriterContext.Add(paragraphUnit, "SlideMasterRelativePath");
			// Set to true for every matching unit and never cleared in this class, so it records
			// that at least one slide-master unit arrived.
			_slideMastersWriterContext.FoundSlideMasterParagraphUnits = true;
		}
	}
}
