/*
 * Holds a translation unit's file index, segment category, segment and internal-repetition count
 * data, and an identifying Guid. Constructors that take a unit read these values from it, and the
 * guid overload runs through them before assigning the id.
 */
namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    public class TranslationUnitData
    {
        public System.Guid Guid { get; set; }
        public int FileIndex { get; set; }
        public SegmentCategoryType SegmentType { get; set; }

        public ICountData SegmentCountData { get; set; }
        public ICountData InternalRepetitionsCountData { get; set; }

        public TranslationUnitData()
        {
            Guid = System.Guid.NewGuid();
        }

        public TranslationUnitData(global::Garletor.LanguagePlatform.TranslationMemory.TranslationUnit tu) : this(tu, false)
        {
        }

        /// <summary>
        /// When setFileIndexOnly is true only FileIndex is read, so SegmentType and both count
        /// properties keep their defaults; Guid is not assigned on either path.
        /// </summary>
        public TranslationUnitData(global::Garletor.LanguagePlatform.TranslationMemory.TranslationUnit tu, bool setFileIndexOnly)
        {
            FileIndex = tu.GetFileIndex();

            if (setFileIndexOnly)
                return;

            SegmentType = tu.GetSegmentType();

            SegmentCountData = tu.GetCountData();
            InternalRepetitionsCountData = tu.GetInternalRepetitionsCountData();
        }

        public TranslationUnitData(global::Garletor.LanguagePlatform.TranslationMemory.TranslationUnit tu, System.Guid guid) : this(tu)
        {
            // An empty guid is swapped for a fresh one, so this overload never leaves Guid empty.
            Guid = guid == System.Guid.Empty ? System.Guid.NewGuid() : guid;
        }
    }
}
