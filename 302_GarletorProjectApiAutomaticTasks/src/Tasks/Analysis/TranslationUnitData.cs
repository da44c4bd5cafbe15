/*
 * Holds one translation unit's analysis data: file index, segment category, segment counts and
 * internal repetition counts. It saves and restores these as named integer field values on a TM
 * TranslationUnit through extension methods. Each Get parses the field's ToString text back to
 * int, so field names must match exactly between Add and Get. Internal repetition counts are
 * optional: they are written only when present and read only when all five fields exist.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.Implementation.Statistics;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// Implement Task specific TU data and extention methods
    /// </summary>
    public class TranslationUnitData
    {
        #region properties
        /// <summary>
        /// Set to a new Guid by the parameterless constructor, and by the Guid constructor when it
        /// is given Guid.Empty. The constructors that read only from a TU leave it at Guid.Empty.
        /// </summary>
        public Guid Guid { get; set; }
        public int FileIndex { get; set; }
        // Each segment has a type (e.g. New segment, Fuzzy Band ect.)
        public SegmentCategoryType SegmentType { get; set; }
        // Each segment can return count details for chars, words
        public Garletor.ProjectApi.ICountData SegmentCountData { get; set; }
        /// <summary>
        /// Null when the TU lacks the complete set of internal repetition fields.
        /// </summary>
        public Garletor.ProjectApi.ICountData InternalRepetitionsCountData { get; set; }
        #endregion

        public TranslationUnitData()
        {
            Guid = System.Guid.NewGuid();
        }
        public TranslationUnitData(TranslationUnit tu) : this(tu, false) { }
        /// <summary>
        /// With setFileIndexOnly, only FileIndex is read, and the category and count properties
        /// stay null.
        /// </summary>
        public TranslationUnitData(TranslationUnit tu, bool setFileIndexOnly)
        {
            FileIndex = tu.GetFileIndex();
            if (setFileIndexOnly) return;
            SegmentType = tu.GetSegmentType();
            SegmentCountData = tu.GetCountData();
            InternalRepetitionsCountData = tu.GetInternalRepetitionsCountData();
        }

        /// <summary>
        /// Chains to the full reading constructor first, then assigns the identifier.
        /// </summary>
        public TranslationUnitData(TranslationUnit tu, Guid guid) : this(tu)
        {
            Guid = guid == Guid.Empty ? System.Guid.NewGuid() : guid;
        }
    }

    /// <summary>
    /// Defining extention methods for the TranslationUnit class
    /// </summary>
    public static class TranslationUnitExtentions
    {
        /// <summary>
        /// Add field values to existing TranslationUnit
        /// </summary>
        /// <param name="tu"></param>
        /// <param name="tud"></param>
        public static void AddFieldValues(this TranslationUnit tu, TranslationUnitData tud)
        {
            // SegmentType and SegmentCountData must be set, because both are dereferenced below.
            // Null internal repetition counts are simply not written.
            tu.AddFileIndexDataField(tud.FileIndex);
            tu.AddSegmentCategoryFields(tud.SegmentType);
            tu.AddCountDataFields(tud.SegmentCountData);
            tu.AddInternalRepetitionsCountDataField(tud.InternalRepetitionsCountData);
        }

        public static void AddFileIndexDataField(this TranslationUnit tu, int fileIndex)
        {
            tu.FieldValues.Add(new IntFieldValue("FileIndex", fileIndex));
        }

        public static int GetFileIndex(this TranslationUnit tu)
        {
            // Relies on the field value's ToString giving the plain integer text.
            return int.Parse(tu.FieldValues["FileIndex"].ToString());
        }


        public static void AddCountDataFields(this TranslationUnit tu, ICountData countData)
        {
            // These field names are the keys GetCountData reads back, so they must stay spelled
            // identically in both places.
            tu.FieldValues.Add(new IntFieldValue("SegmnetCountDataSegments", countData.Segments));
            tu.FieldValues.Add(new IntFieldValue("SegmnetCountDataWords", countData.Words));
            tu.FieldValues.Add(new IntFieldValue("SegmnetCountDataCharacters", countData.Characters));
            tu.FieldValues.Add(new IntFieldValue("SegmnetCountDataPlaceables", countData.Placeables));
            tu.FieldValues.Add(new IntFieldValue("SegmnetCountDataTags", countData.Tags));
        }

        public static ICountData GetCountData(this TranslationUnit tu)
        {
            return new CountData(
                int.Parse(tu.FieldValues["SegmnetCountDataSegments"].ToString()),
                int.Parse(tu.FieldValues["SegmnetCountDataWords"].ToString()),
                int.Parse(tu.FieldValues["SegmnetCountDataCharacters"].ToString()),
                int.Parse(tu.FieldValues["SegmnetCountDataPlaceables"].ToString()),
                int.Parse(tu.FieldValues["SegmnetCountDataTags"].ToString())
            );
        }


        public static void AddSegmentCategoryFields(this TranslationUnit tu, SegmentCategoryType category)
        {
            tu.FieldValues.Add(new IntFieldValue("SegmentCategory", (int)category.Type));
            // Non-fuzzy categories store -1. GetSegmentType reads the index back only for Fuzzy
            // and InternalFuzzy, so other types keep their default FuzzyIndex.
            tu.FieldValues.Add(new IntFieldValue("FuzzyIndex", (category.Type == SegmentCategoryTypeEnum.Fuzzy || category.Type == SegmentCategoryTypeEnum.InternalFuzzy) ? category.FuzzyIndex : -1));
        }

        public static SegmentCategoryType GetSegmentType(this TranslationUnit tu)
        {
            var category = new SegmentCategoryType { Type = (SegmentCategoryTypeEnum)int.Parse(tu.FieldValues["SegmentCategory"].ToString()) };
            if (category.Type == SegmentCategoryTypeEnum.Fuzzy || category.Type == SegmentCategoryTypeEnum.InternalFuzzy)
            {
                category.FuzzyIndex = int.Parse(tu.FieldValues["FuzzyIndex"].ToString());
            }

            return category;
        }

        public static void ResetInternalRepetitionsCountData(this TranslationUnit tu, ICountData countData = null)
        {
            tu.RemoveInternalRepetitionsCountDataField();
            // Removes the old fields before adding, and defaults to all-zero counts, so the five
            // fields are present afterwards.
            tu.AddInternalRepetitionsCountDataField(countData ?? new CountData(0, 0, 0, 0, 0));
        }

        public static void RemoveInternalRepetitionsCountDataField(this TranslationUnit tu)
        {
            // Removes only a complete set of five; a partial set is left untouched.
            if (!InternalRepetitionsCountDataExists(tu))
                return;
            tu.FieldValues.Remove("InternalRepetitionsDataSegments");
            tu.FieldValues.Remove("InternalRepetitionsDataWords");
            tu.FieldValues.Remove("InternalRepetitionsDataCharacters");
            tu.FieldValues.Remove("InternalRepetitionsDataPlaceables");
            tu.FieldValues.Remove("InternalRepetitionsCountDataTags");
        }

        public static void AddInternalRepetitionsCountDataField(this TranslationUnit tu, ICountData countData)
        {
            // A null value adds nothing; replacing existing values goes through
            // ResetInternalRepetitionsCountData.
            if (countData == null)
                return;
            tu.FieldValues.Add(new IntFieldValue("InternalRepetitionsDataSegments", countData.Segments));
            tu.FieldValues.Add(new IntFieldValue("InternalRepetitionsDataWords", countData.Words));
            tu.FieldValues.Add(new IntFieldValue("InternalRepetitionsDataCharacters", countData.Characters));
            tu.FieldValues.Add(new IntFieldValue("InternalRepetitionsDataPlaceables", countData.Placeables));
            tu.FieldValues.Add(new IntFieldValue("InternalRepetitionsCountDataTags", countData.Tags));
        }

        public static ICountData GetInternalRepetitionsCountData(this TranslationUnit tu)
        {
            if (InternalRepetitionsCountDataExists(tu))
            {
                return new CountData(
                    int.Parse(tu.FieldValues["InternalRepetitionsDataSegments"].ToString()),
                    int.Parse(tu.FieldValues["InternalRepetitionsDataWords"].ToString()),
                    int.Parse(tu.FieldValues["InternalRepetitionsDataCharacters"].ToString()),
                    int.Parse(tu.FieldValues["InternalRepetitionsDataPlaceables"].ToString()),
                    int.Parse(tu.FieldValues["InternalRepetitionsCountDataTags"].ToString())
                );
            }
            return null;
        }
        private static bool InternalRepetitionsCountDataExists(TranslationUnit tu)
        {
            // Note the Tags key uses a different prefix than the other four, and it must match the
            // Add and Remove calls.
            return tu.FieldValues.Exists("InternalRepetitionsDataSegments") &&
                   tu.FieldValues.Exists("InternalRepetitionsDataWords") &&
                   tu.FieldValues.Exists("InternalRepetitionsDataCharacters") &&
                   tu.FieldValues.Exists("InternalRepetitionsDataPlaceables") &&
                   tu.FieldValues.Exists("InternalRepetitionsCountDataTags");
        }
    }
}
