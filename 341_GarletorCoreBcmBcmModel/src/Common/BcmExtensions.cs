using System;
using Garletor.Core.Bcm.BcmModel.Skeleton;

namespace Garletor.Core.Bcm.BcmModel.Common
{
    /// <summary>
    /// Properties of tags that the model keeps in their definitions: soft break and word stop (as metadata) and
    /// formatting (as a formatting group of the file's skeleton).
    /// </summary>
    public static class BcmExtensions
    {
        /// <summary>
        /// The metadata key of a definition whose tag is a soft break (a line break within a paragraph).
        /// </summary>
        public const string IsSoftBreakKey = "IsSoftBreak";

        /// <summary>
        /// The metadata key of a definition whose tag separates words.
        /// </summary>
        public const string IsWordStopKey = "IsWordStop";

        public static bool IsSoftBreak(this TagPair tagPair) => IsSet(tagPair?.Definition, IsSoftBreakKey);

        public static bool IsSoftBreak(this PlaceholderTag placeholderTag) => IsSet(placeholderTag?.Definition, IsSoftBreakKey);

        public static bool IsWordStop(this TagPair tagPair) => IsSet(tagPair?.Definition, IsWordStopKey);

        public static bool IsWordStop(this PlaceholderTag placeholderTag) => IsSet(placeholderTag?.Definition, IsWordStopKey);

        /// <summary>
        /// The formatting the tag pair applies, or null when it applies none.
        /// </summary>
        public static FormattingGroup Formatting(this TagPair tagPair)
        {
            var definition = tagPair?.Definition;
            var skeleton = tagPair?.ParentParagraphUnit?.ParentFile?.Skeleton;
            return definition == null || skeleton == null ? null : skeleton.FormattingGroups.GetById(definition.FormattingGroupId);
        }

        private static bool IsSet(MetadataContainer definition, string key)
        {
            return definition != null && string.Equals(definition.GetMetadata(key), bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }
    }
}
