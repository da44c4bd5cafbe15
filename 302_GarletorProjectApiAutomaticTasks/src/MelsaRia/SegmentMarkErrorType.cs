/*
 * Errors found in a segment mark, as flags.
 */
using System;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
    /// <summary>
    /// Each member is a separate bit, so errors combine, e.g. Prefix | SegmentId = 5.
    /// </summary>
    [Flags]
    internal enum SegmentMarkErrorType
    {
        None = 0,
        Prefix = 1,
        ParagraphId = 2,
        SegmentId = 4,
        EmptySegmentMark = 8,
        MissingParts = 16,
        MultipleSegmentMarks = 32
    }
}
