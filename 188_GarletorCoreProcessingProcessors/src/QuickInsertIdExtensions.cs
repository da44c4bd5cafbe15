using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.Core.Processing.Processors.PerfectMatch
{
    internal static class QuickInsertIdExtensions
    {
        /// <summary>
        /// These are the IDs treated as legacy quick insert IDs. The comparison is exact and
        /// case-sensitive.
        /// </summary>
        private static List<string> _legacyQuickInsertIds = new List<string>
        {
            "Bold",
            "Italic",
            "Underline",
            "Subscript",
            "Superscript",
            "SmallCaps",
            "NonBreakingHyphen",
            "OptionalHyphen",
            "NoBold",
            "NoItalic",
            "NoUnderline",
            "NoSubscript",
            "NoSuperscript",
            "StrikeThrough",
            "NoStrikeThrough",
            "NoSmallCaps",
            "DoubleUnderline",
            "NoDoubleUnderline",
            "SortOrder"
        };

        /// <summary>
        /// Returns converted quickInsertId string using current QI Id format.
        /// It circumvents issues where FT returns different value compared to what we expect.
        /// </summary>
        /// <param name="quickInsertId"></param>
        /// <returns></returns>
        public static string ToLatestQuickInsertIdFormat(this string quickInsertId)
        {
            // Adds a "q" prefix unless one is already there, so "Bold" becomes "qBold" and "qBold"
            // stays as it is. The call throws on a null input.
            return quickInsertId.StartsWith("q") ? quickInsertId : ("q" + quickInsertId);
        }

        /// <summary>
        /// Used to check should the QI id use an older format or not.
        /// </summary>
        /// <param name="quickInsertId"></param>
        /// <returns></returns>
        public static bool IsLegacyQuickInsert(this string quickInsertId)
        {
            return _legacyQuickInsertIds.Contains(quickInsertId);
        }

        /// <summary>
        /// Get quickInsertId from given TagPair. Empty tagPair.Definition.QuickInsertId property
        /// might mean that the TagNumber in TagPair is quickInsertId as well.
        /// </summary>
        /// <param name="tagPair"></param>
        /// <returns></returns>
        public static string GetQuickInsertId(this TagPair tagPair)
        {
            // if the quick insert information is available, we have found a special character,
            // but it might be converted into legacy format (for some reason)
            if (!string.IsNullOrEmpty(tagPair.Definition.QuickInsertId))
            {
                // A non-empty definition ID takes priority over the tag number.
                return tagPair.Definition.QuickInsertId.ToLatestQuickInsertIdFormat();
            }

            // if QuickInsertId is empty, it means that quickInsertId is stored as
            // text in tagNumber.
            return tagPair.TagNumber.ToLatestQuickInsertIdFormat();
        }
    }
}
