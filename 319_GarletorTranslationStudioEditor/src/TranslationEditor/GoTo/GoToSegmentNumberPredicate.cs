/*
 * Decides whether a segment is the one a user asked to jump to by number. It matches the segment's
 * id string against the typed text, either as entered or in a normalized form. The constructor
 * normalizes once, and IsGoToSegment then makes two string comparisons per segment. Normalizing
 * keeps runs of digits, makes each letter its own part, drops whitespace and any other character,
 * and joins the parts with single spaces.
 */
using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.GoTo
{
    public class GoToSegmentNumberPredicate : IGoToPredicate
    {
        public GoToSegmentNumberPredicate(string segmentNumber)
        {
            SegmentNumber = segmentNumber;
            // For example, "12a" becomes "12 a" and "3  b" becomes "3 b". "4-5" becomes "45"
            // because the dash is dropped while the digits stay in one run.
            NormalizedSegmentNumber = GetNormalizedSegmentNumber(segmentNumber);
        }

        public bool IsGoToSegment(ITranslatableDocument document, ISegmentContainerNode segment, IFrameworkDocument sourceFrameWorkDocument)
        {
            if (segment == null)
            {
                return false;
            }

            // The comparison is ordinal and case-sensitive, so "12A" normalizes to "12 A" and
            // still misses an id "12 a".
            return Equals(segment.Segment.Properties.Id.Id, SegmentNumber) ||
                   Equals(segment.Segment.Properties.Id.Id, NormalizedSegmentNumber);
        }

        public string SegmentNumber { get; }

        public string NormalizedSegmentNumber { get; }

        private string GetNormalizedSegmentNumber(string segmentNumber)
        {
            var extractedParts = GetSegmentNumberParts(segmentNumber);

            return string.Join(" ", extractedParts);
        }

        private List<string> GetSegmentNumberParts(string segmentNumber)
        {
            var segmentNumberParts = new List<string>();
            var segmentNumberPart = "";

            foreach (var segmentNumberChar in segmentNumber)
            {
                if (char.IsLetter(segmentNumberChar) || char.IsWhiteSpace(segmentNumberChar))
                {
                    AddSegmentNumberPart(segmentNumberParts, ref segmentNumberPart);
                }

                if (char.IsLetter(segmentNumberChar))
                {
                    segmentNumberPart = segmentNumberChar.ToString();
                    AddSegmentNumberPart(segmentNumberParts, ref segmentNumberPart);
                }


                if (char.IsDigit(segmentNumberChar))
                {
                    segmentNumberPart += segmentNumberChar.ToString();
                }
            }

            AddSegmentNumberPart(segmentNumberParts, ref segmentNumberPart);

            return segmentNumberParts;
        }

        /// <summary>
        /// Skips empty parts, so consecutive letters or spaces never yield double spaces after
        /// joining.
        /// </summary>
        private void AddSegmentNumberPart(List<string> segmentNumberParts, ref string segmentNumberPart)
        {
            if (segmentNumberPart.Length > 0)
            {
                segmentNumberParts.Add(segmentNumberPart);
                segmentNumberPart = string.Empty;
            }
        }
    }
}
