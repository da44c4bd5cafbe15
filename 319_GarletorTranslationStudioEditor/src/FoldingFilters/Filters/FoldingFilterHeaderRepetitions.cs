/*
 * Registers a header entry in the folding filter list, placed after the segment-types header, and
 * adds no behavior beyond its base class.
 */
using Garletor.TranslationStudio.Api.Implementation.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	[FoldingFilter(Id = "FoldingFilterHeaderRepetitions", Name = "FoldingFilterHeader_Repetitions_Name",
		InsertAfter = "FoldingFilterHeaderSegmentTypes", IsHeader = true)]
	internal class FoldingFilterHeaderRepetitions : AbstractVisibleFileBoundariesFoldingFilter
	{
	}
}
