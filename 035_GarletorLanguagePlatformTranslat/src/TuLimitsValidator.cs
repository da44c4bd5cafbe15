/*
 * Checks a translation unit against configured limits on segment text length, tag nesting depth,
 * field count and picklist values, and returns the error code of the first limit exceeded, or
 * null. The constructor turns each limit into a checker delegate once. A missing or non-positive
 * limit yields a checker that always returns null, which switches that check off. Validate chains
 * the checkers with ??, so later checks run only while the earlier ones pass.
 */
namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
    using System;
    using System.Linq;
    using Core;
    using TranslationMemory;

    internal class TuLimitsValidator
    {
        /// <summary>
        /// Each delegate takes the value to check plus the error code it returns when the limit is
        /// exceeded; it returns null otherwise.
        /// </summary>
        private readonly Func<Segment, ErrorCode, ErrorCode?> _getLengthLimitExceededError;
        private readonly Func<Segment, ErrorCode, ErrorCode?> _getNestedTagCountLimitExceededError;
        private readonly Func<FieldValues, ErrorCode, ErrorCode?> _getFieldsLimitExceededError;
        private readonly Func<FieldValues, ErrorCode, ErrorCode?> _getPicklistValuesLimitExceededError;

        public TuLimitsValidator(TuLimitsValidatorSettings settings)
        {
            // A null settings object gives null limits through ?., so every check is disabled.
            _getLengthLimitExceededError = GetIsLimitExceeded(settings?.SegmentLengthLimit, IsOverLengthLimit);
            _getNestedTagCountLimitExceededError = GetIsLimitExceeded(settings?.TagNestingLimit, IsOverTagNestingLimit);
            _getFieldsLimitExceededError = GetIsFieldsLimitExceeded(settings?.FieldsLimit, IsOverFieldsLimit);
            _getPicklistValuesLimitExceededError = GetIsPicklistValuesLimitExceeded(settings?.PicklistValuesLimit, IsOverPicklistValuesLimit);
        }

        /// <summary>
        /// Only the first failure in this order is reported. For example, a TU that is over both
        /// the source length limit and the fields limit reports SourceSegmentLengthLimitExceeded.
        /// </summary>
        public ErrorCode? Validate(TranslationUnit tu)
        {
            //The order of the validation checks is not random. Do not change it.
            return _getLengthLimitExceededError(tu.SourceSegment, ErrorCode.SourceSegmentLengthLimitExceeded) ??
                   _getLengthLimitExceededError(tu.TargetSegment, ErrorCode.TargetSegmentLengthLimitExceeded) ??
                   _getNestedTagCountLimitExceededError(tu.SourceSegment, ErrorCode.SourceTagNestingLimitExceeded) ??
                   _getNestedTagCountLimitExceededError(tu.TargetSegment, ErrorCode.TargetTagNestingLimitExceeded) ??
                   _getFieldsLimitExceededError(tu.FieldValues, ErrorCode.FieldsLimitExceeded) ??
                   _getPicklistValuesLimitExceededError(tu.FieldValues, ErrorCode.PicklistValuesLimitExceeded);
        }

        private static Func<FieldValues, ErrorCode, ErrorCode?> GetIsFieldsLimitExceeded(
            int? limit,
            Func<FieldValues, int, bool> isOverFieldsLimit)
        {
            // A limit of zero or less is treated the same as no limit.
            if (limit == null || limit < 1)
            {
                return (_, __) => null;
            }

            // The comparison is strictly greater, so a TU with exactly limit fields passes; with a
            // limit of 5, six field values fail.
            return (fieldValues, code) => isOverFieldsLimit(fieldValues, limit.Value) ? code : null;
        }

        private static bool IsOverFieldsLimit(FieldValues fieldValues, int limit)
        {
            // A missing or empty field list can never exceed a limit.
            if (fieldValues == null || fieldValues.Values == null || fieldValues.Values.Count == 0)
            {
                return false;
            }

            return fieldValues.Values.Count > limit;
        }

        private static Func<FieldValues, ErrorCode, ErrorCode?> GetIsPicklistValuesLimitExceeded(
            int? limit,
            Func<FieldValues, int, bool> isOverFieldsLimit)
        {
            if (limit == null || limit < 1)
            {
                return (_, __) => null;
            }

            return (fieldValues, code) => IsOverPicklistValuesLimit(fieldValues, limit.Value) ? code : null;
        }

        private static bool IsOverPicklistValuesLimit(
            FieldValues fieldValues,
            int limit)
        {
            if (fieldValues == null || fieldValues.Values == null || fieldValues.Values.Count == 0)
            {
                return false;
            }

            // Every multiple-picklist field is checked. When any is present, the single-picklist
            // count is skipped.
            var hasMultiplePicklist = false;
            foreach (FieldValue fieldValue in fieldValues.Values)
            {
                // Each multiple picklist's own value count is compared with the limit. For
                // example, with a limit of 3, a multiple picklist holding 4 values fails at once.
                if (fieldValue.ValueType == FieldValueType.MultiplePicklist)
                {
                    hasMultiplePicklist = true;
                    if (fieldValue is MultiplePicklistFieldValue multiplePicklistFieldValue &&
                            multiplePicklistFieldValue.Values.Count > limit)
                    {
                        return true;
                    }
                }
            }

            // The single-picklist fields are counted only when no multiple picklist exists. For
            // example, a limit of 2 with three single-picklist fields returns true.
            return !hasMultiplePicklist &&
                   fieldValues.Values.Count(f => f.ValueType == FieldValueType.SinglePicklist) > limit;
        }

        private static Func<Segment, ErrorCode, ErrorCode?> GetIsLimitExceeded(int? limit, Func<Segment, int, bool> isOverLimit)
        {
            if (limit == null || limit < 1)
            {
                return (_, __) => null;
            }

            return (segment, code) => isOverLimit(segment, limit.Value) ? code : null;
        }

        private static bool IsOverLengthLimit(Segment segment, int limit)
        {
            if (segment == null || segment.Elements == null || segment.Elements.Count == 0)
            {
                return false;
            }

            // Only Text elements count, by their total characters, and a null value counts as 0.
            // For example, "Hello " and "world" sum to 11, which exceeds a limit of 10.
            return segment.Elements.OfType<Text>().Sum(t => t.Value?.Length ?? 0) > limit;
        }

        private static bool IsOverTagNestingLimit(Segment segment, int limit)
        {
            if (segment == null || segment.Elements == null || segment.Elements.Count == 0)
            {
                return false;
            }

            var currentCount = 0;
            // Only start and end tags affect depth; other tag types are dropped.
            var tags = segment.Elements.OfType<Tag>().Where(t => t.Type == TagType.Start || t.Type == TagType.End).ToList();

            // This shortcut assumes balanced pairs, where depth is at most count/2. For example, 4
            // tags with a limit of 2 skip the walk.
            if (tags.Count / 2 <= limit)
            {
                return false;
            }

            // Walks the tags in order while tracking the open depth. For example, Start Start
            // Start End End End with a limit of 2 reaches depth 3 at the third start and returns
            // true.
            foreach (var tag in tags)
            {
                if (tag.Type == TagType.Start)
                {
                    currentCount++;
                }
                else if (tag.Type == TagType.End)
                {
                    currentCount--;
                }

                if (currentCount > limit)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
