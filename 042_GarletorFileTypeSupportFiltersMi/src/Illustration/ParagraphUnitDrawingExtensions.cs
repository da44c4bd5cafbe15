/*
 * Classifies paragraphs and paragraph units as diagram or chart content by looking for marker keys
 * in the paragraph unit's default context metadata. The paragraph-level checks walk up to the
 * parent unit and return false when the paragraph or its parent is null, then hand off to the
 * unit-level checks, which do the metadata lookup. The combined checks OR the diagram and chart
 * results.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration
{
	internal static class ParagraphUnitDrawingExtensions
	{
		/// <summary>
		/// Returns a flag indicating if the paragraph belongs to the Diagram paragraph Unit.
		/// </summary>
		public static bool IsInDiagramParagraphUnit(this IParagraph paragraph)
		{
			if (paragraph == null)
				return false;

			IParagraphUnit paragraphUnit = paragraph.Parent;
			if (paragraphUnit == null)
				return false;

			return paragraphUnit.IsDiagramParagraphUnit();
		}

		public static bool IsDiagramParagraphUnit(this IParagraphUnit paragraphUnit)
		{
			// A unit counts as a diagram when the diagram paragraph id key is present, whatever
			// value it holds.
			return paragraphUnit.DefaultContextContainsMetadata(DrawingMLConstants.DiagramParagraphIdMetaKey);
		}

		/// <summary>
		/// Returns a flag indicating if the paragraph belongs to the Chart paragraph Unit.
		/// </summary>
		public static bool IsInChartParagraphUnit(this IParagraph paragraph)
        {
	        if (paragraph == null)
		        return false;

	        IParagraphUnit paragraphUnit = paragraph.Parent;
	        if (paragraphUnit == null)
		        return false;

			return paragraphUnit.IsChartParagraphUnit();
        }

        public static bool IsChartParagraphUnit(this IParagraphUnit paragraphUnit)
        {
	        return paragraphUnit.DefaultContextContainsMetadata("ChartFile");
        }

		public static bool IsDiagramPoint(this IParagraphUnit paragraphUnit)
		{
			// A null unit, or one without the alternative property key, is not a diagram point;
			// otherwise the key's value decides.
			if (paragraphUnit == null || !paragraphUnit.DefaultContextContainsMetadata("AlternativeProperty"))
			{
				return false;
			}

			var alternativePropertyType = paragraphUnit.GetDefaultContextMetadata("AlternativeProperty");
			return IllustrationPropertyTypeExtensions.IsDiagramPoint(alternativePropertyType);
		}

		public static bool CarriesContentForDiagramOrChart(this IParagraph paragraph)
	    {
		    // The diagram check runs first, and the chart check runs only when it fails.
		    return paragraph.IsInDiagramParagraphUnit() || paragraph.IsInChartParagraphUnit();
	    }

		public static bool IsDrawingParagraphUnit(this IParagraphUnit paragraphUnit)
		{
			return paragraphUnit.IsDiagramParagraphUnit() || paragraphUnit.IsChartParagraphUnit();
		}
	}
}
