/*
 * Holds a start callback and an end callback, each paired with a predicate that reports whether
 * that callback may run.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration
{
    internal class IllustrationControlDataObject
    {
        public Action StartAction { get; set; }

        public Func<bool> CanPerformStartAction { get; set; }

        public Action EndAction { get; set; }

        public Func<bool> CanPerformEndAction { get; set; }
    }
}
