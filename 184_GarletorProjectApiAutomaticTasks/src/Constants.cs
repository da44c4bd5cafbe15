/*
 * Holds shared string keys plus one integer sentinel: field and filter names for file index,
 * segment category, fuzzy index, segment counts and internal-repetition counts, and the name and
 * extension used for export files.
 */
namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
  internal class Constants
  {
    /// <summary>
    /// Marks an integer that has no value yet; -1 lies outside the zero-based index range.
    /// </summary>
    public const int IntValueNotSet = -1;
    public const string FileIndexFieldName = "FileIndex";
    public const string FileIndexFilterName = "FileIndexFilter";
    public const string FileIndexId = "FileIndexId";
    public const string SegmentCategoryFieldName = "SegmentCategory";
    public const string FuzzyIndexFieldName = "FuzzyIndex";
    public const string SegmnetCountDataSegmentsFieldName = "SegmnetCountDataSegments";
    public const string SegmnetCountDataWordsFieldName = "SegmnetCountDataWords";
    public const string SegmnetCountDataCharactersFieldName = "SegmnetCountDataCharacters";
    public const string SegmnetCountDataPlaceablesFieldName = "SegmnetCountDataPlaceables";
    public const string SegmnetCountDataTagsFieldName = "SegmnetCountDataTags";
    /// <summary>
    /// Each key's identity is its literal text, not the constant name, so editing a literal changes
    /// the key itself.
    /// </summary>
    public const string InternalRepetitionsCountDataSegmentsFieldName = "InternalRepetitionsDataSegments";
    public const string InternalRepetitionsCountDataWordsFieldName = "InternalRepetitionsDataWords";
    public const string InternalRepetitionsCountDataCharactersFieldName = "InternalRepetitionsDataCharacters";
    public const string InternalRepetitionsCountDataPlaceablesFieldName = "InternalRepetitionsDataPlaceables";
    public const string InternalRepetitionsCountDataTagsFieldName = "InternalRepetitionsCountDataTags";
    public const string ExportsFolderName = "Exports";
    /// <summary>
    /// The extension has no leading dot, so any caller building a file name must add one.
    /// </summary>
    public const string ExportFileExtension = "sdlxliff";
  }
}
