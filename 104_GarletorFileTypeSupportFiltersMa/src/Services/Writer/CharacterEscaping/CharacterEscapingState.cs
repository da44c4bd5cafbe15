/*
 * One queued mark for a single text position: handlers create it with ShouldEscape true and adjust
 * ShouldEscape as they learn more, and some use IsActive to tell whether they are still deciding.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class CharacterEscapingState
    {
        public CharacterEscapingState(int index, bool isActive = true)
        {
            Index = index;
            ShouldEscape = true;
            IsActive = isActive;
        }

        public int Index { get; set; }
        public bool ShouldEscape { get; set; }
        public bool IsActive { get; set; }


        /// <summary>
        /// Only an exact index match with ShouldEscape set yields a backslash.
        /// </summary>
        public bool ShouldEscapeIndex(int index)
        {
            return index == Index && ShouldEscape;
        }
    }
}
