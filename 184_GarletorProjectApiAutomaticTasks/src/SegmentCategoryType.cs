/*
 * Pairs a segment category with a fuzzy band index; the category defaults to None, and FuzzyIndex
 * stays 0 unless given.
 */
namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
  public class SegmentCategoryType
  {
    public SegmentCategoryTypeEnum Type { get; set; }
    public int FuzzyIndex { get; set; }
    public SegmentCategoryType()
    {
      Type = SegmentCategoryTypeEnum.None;
    }
    public SegmentCategoryType(SegmentCategoryTypeEnum type)
    {
      Type = type;
    }
    public SegmentCategoryType(SegmentCategoryTypeEnum type, int fuzzyIndex) : this(type)
    {
      FuzzyIndex = fuzzyIndex;
    }
  }
}
