using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
    /// <summary>
    /// The segment marks of a review document: hidden text before and after a segment's target that names the
    /// segment, "SEGS[paragraphUnitId|segmentId]" where it starts and "SEGE[paragraphUnitId|segmentId]" where it ends
    /// (the review document's writer, GarletorXliffConvertor's WordSuperWriter, puts them there).
    /// </summary>
    internal static class SegmentMarkUtil
    {
        /// <summary>
        /// What every segment mark begins with.
        /// </summary>
        public const string SegmentMarkPrefix = "SEG";

        private const string StartPrefix = "SEGS[";
        private const string EndPrefix = "SEGE[";
        private const char PartSeparator = '|';
        private const char MarkEnd = ']';

        public static bool IsValidSegmentMark(string text)
        {
            return ExtractSegmentMark(text) == SegmentMarkErrorType.None;
        }

        /// <summary>
        /// What is wrong with the text as a segment mark; None for a whole, single mark.
        /// </summary>
        public static SegmentMarkErrorType ExtractSegmentMark(string text)
        {
            return ExtractSegmentMark(text, out _, out _, out _);
        }

        /// <summary>
        /// What is wrong with the text as a segment mark and, when nothing is, whether it marks a segment's start and
        /// the ids of the paragraph unit and the segment it names.
        /// </summary>
        public static SegmentMarkErrorType ExtractSegmentMark(string text, out bool isStart, out string paragraphId, out string segmentId)
        {
            isStart = false;
            paragraphId = null;
            segmentId = null;
            if (string.IsNullOrEmpty(text))
            {
                return SegmentMarkErrorType.EmptySegmentMark;
            }
            if (text.IndexOf(SegmentMarkPrefix, 1, StringComparison.Ordinal) > 0)
            {
                return SegmentMarkErrorType.MultipleSegmentMarks;
            }
            bool start = text.StartsWith(StartPrefix, StringComparison.Ordinal);
            if (!start && !text.StartsWith(EndPrefix, StringComparison.Ordinal))
            {
                return SegmentMarkErrorType.Prefix;
            }
            if (text[text.Length - 1] != MarkEnd)
            {
                return SegmentMarkErrorType.MissingParts;
            }
            string[] parts = text.Substring(StartPrefix.Length, text.Length - StartPrefix.Length - 1).Split(PartSeparator);
            if (parts.Length != 2)
            {
                return SegmentMarkErrorType.MissingParts;
            }
            var error = SegmentMarkErrorType.None;
            if (parts[0].Length == 0)
            {
                error |= SegmentMarkErrorType.ParagraphId;
            }
            if (parts[1].Length == 0)
            {
                error |= SegmentMarkErrorType.SegmentId;
            }
            if (error == SegmentMarkErrorType.None)
            {
                isStart = start;
                paragraphId = parts[0];
                segmentId = parts[1];
            }
            return error;
        }

        /// <summary>
        /// The marks of a text that holds several, each from where a mark begins, without the spaces around it.
        /// </summary>
        public static string[] SplitMultipleSegmentMarks(string text)
        {
            var marks = new List<string>();
            int start = 0;
            while (start < text.Length)
            {
                int next = text.IndexOf(SegmentMarkPrefix, start + 1, StringComparison.Ordinal);
                if (next < 0)
                {
                    next = text.Length;
                }
                string mark = text.Substring(start, next - start).Trim();
                if (mark.Length > 0)
                {
                    marks.Add(mark);
                }
                start = next;
            }
            return marks.ToArray();
        }
    }
}
