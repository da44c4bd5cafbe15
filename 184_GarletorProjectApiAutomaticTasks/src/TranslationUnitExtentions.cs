/*
 * Stores analysis data on a translation unit as named integer field values and reads it back by
 * parsing each field's string form. AddFieldValues writes the file index, segment category, count
 * data and internal-repetition counts from a TranslationUnitData in one call. GetFileIndex,
 * GetCountData and GetSegmentType index FieldValues by the same names their Add methods use, so
 * the matching Add must have run first and every key spelling must agree exactly between writer
 * and reader. Only the internal-repetition group can be checked for, removed and replaced; the
 * other groups are only added.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.AutomaticTasks.Analysis;
using System;
using Garletor.ProjectApi.Helpers;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    /// <summary>
    /// Extentions of TranslationUnit class over Analysis-DataStorage managed entities
    /// </summary>
    public static class TranslationUnitExtentions
    {
        #region public 

        /// <summary>
        /// The four groups are written in this order. A null InternalRepetitionsCountData adds no
        /// repetition fields, because AddInternalRepetitionsCountDataField returns early, so
        /// GetInternalRepetitionsCountData later yields null for this unit.
        /// </summary>
        public static void AddFieldValues(this TranslationUnit tu, TranslationUnitData tud)
        {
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
            // The value round-trips through its string form, so the field must hold text that
            // Int32.Parse accepts.
            return Int32.Parse(tu.FieldValues["FileIndex"].ToString());
        }

        public static void AddCountDataFields(this TranslationUnit tu, ICountData countData)
        {
            tu.FieldValues.Add(new IntFieldValue("SegmnetCountDataSegments", countData.Segments));
            tu.FieldValues.Add(new IntFieldValue("SegmnetCountDataWords", countData.Words));
            tu.FieldValues.Add(new IntFieldValue("SegmnetCountDataCharacters", countData.Characters));
            tu.FieldValues.Add(new IntFieldValue("SegmnetCountDataPlaceables", countData.Placeables));
            tu.FieldValues.Add(new IntFieldValue("SegmnetCountDataTags", countData.Tags));
        }

        public static ICountData GetCountData(this TranslationUnit tu)
        {
            // The arguments go in the order segments, words, characters, placeables, tags, the
            // same order used for the all-zero CountData in ResetInternalRepetitionsCountData.
            return new CountData(
                    Int32.Parse(tu.FieldValues["SegmnetCountDataSegments"].ToString()),
                    Int32.Parse(tu.FieldValues["SegmnetCountDataWords"].ToString()),
                    Int32.Parse(tu.FieldValues["SegmnetCountDataCharacters"].ToString()),
                    Int32.Parse(tu.FieldValues["SegmnetCountDataPlaceables"].ToString()),
                    Int32.Parse(tu.FieldValues["SegmnetCountDataTags"].ToString()));
        }

        public static void AddSegmentCategoryFields(this TranslationUnit tu, SegmentCategoryType category)
        {
            tu.FieldValues.Add(new IntFieldValue("SegmentCategory", (int)category.Type));
            // FuzzyIndex is always written. For example, a Fuzzy category with FuzzyIndex 2 stores
            // 2, while any type other than Fuzzy or InternalFuzzy stores -1.
            tu.FieldValues.Add(new IntFieldValue("FuzzyIndex",
                    category.Type == SegmentCategoryTypeEnum.Fuzzy || category.Type == SegmentCategoryTypeEnum.InternalFuzzy ? category.FuzzyIndex : -1));
        }

        public static SegmentCategoryType GetSegmentType(this TranslationUnit tu)
        {
            var ret = new SegmentCategoryType();
              ret.Type = (SegmentCategoryTypeEnum)Int32.Parse(tu.FieldValues["SegmentCategory"].ToString());
            
            // FuzzyIndex is read only for the two fuzzy types, so the -1 stored for other types is
            // never read and ret keeps its default FuzzyIndex.
            if (ret.Type == SegmentCategoryTypeEnum.Fuzzy || ret.Type == SegmentCategoryTypeEnum.InternalFuzzy)
            {
                ret.FuzzyIndex = Int32.Parse(tu.FieldValues["FuzzyIndex"].ToString()); 
            }
            return ret;
        }

        /// <summary>
        /// Replaces the repetition fields: the old ones are removed, then the given counts are
        /// added, or all-zero counts when countData is null. This makes sure the five fields exist
        /// after the call.
        /// </summary>
        public static void ResetInternalRepetitionsCountData(this TranslationUnit tu,
            ICountData countData = null)
        {
            tu.RemoveInternalRepetitionsCountDataField();
            tu.AddInternalRepetitionsCountDataField(countData ?? new CountData(0, 0, 0, 0, 0));
        }

        public static void RemoveInternalRepetitionsCountDataField(this TranslationUnit tu)
        {
            // Removal happens only when all five fields are present. If just some of them exist,
            // none are removed.
            if (!tu.InternalRepetitionsCountDataExists())
                return;

            tu.FieldValues.Remove("InternalRepetitionsDataSegments");
            tu.FieldValues.Remove("InternalRepetitionsDataWords");
            tu.FieldValues.Remove("InternalRepetitionsDataCharacters");
            tu.FieldValues.Remove("InternalRepetitionsDataPlaceables");
            tu.FieldValues.Remove("InternalRepetitionsCountDataTags");
        }

        public static void AddInternalRepetitionsCountDataField(this TranslationUnit tu, ICountData countData)
        {
            // A null countData leaves the unit unchanged.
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
            // Returns null unless all five repetition fields are present, so a partially written
            // group reads as absent.
            if (tu.InternalRepetitionsCountDataExists())
                return new CountData(
                    Int32.Parse(tu.FieldValues["InternalRepetitionsDataSegments"].ToString()),
                    Int32.Parse(tu.FieldValues["InternalRepetitionsDataWords"].ToString()),
                    Int32.Parse(tu.FieldValues["InternalRepetitionsDataCharacters"].ToString()),
                    Int32.Parse(tu.FieldValues["InternalRepetitionsDataPlaceables"].ToString()),
                    Int32.Parse(tu.FieldValues["InternalRepetitionsCountDataTags"].ToString()));

            return null;
        }

        #endregion

        private static bool InternalRepetitionsCountDataExists(this TranslationUnit tu)
        {
            // The tags key follows a different pattern from the other four, and it must be spelled
            // the same here as in the add, remove and get methods.
            return tu.FieldValues.Exists("InternalRepetitionsDataSegments")
                             && tu.FieldValues.Exists("InternalRepetitionsDataWords")
                             && tu.FieldValues.Exists("InternalRepetitionsDataCharacters")
                             && tu.FieldValues.Exists("InternalRepetitionsDataPlaceables")
                             && tu.FieldValues.Exists("InternalRepetitionsCountDataTags");
        }
    }
}
