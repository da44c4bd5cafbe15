/*
 * Checks that every ConfirmationLevel maps to a label that maps back to it. Labels that match no
 * level, null included, give Unspecified.
 */
using System;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Utilities.BatchSearchReplace;
using Xunit;

namespace Garletor.Tools.Tests
{
    public class SegmentStatusTests
    {
        [Fact]
        public void EveryStatusHasALabelThatLeadsBackToIt()
        {
            var levels = Enum.GetValues(typeof(ConfirmationLevel)).Cast<ConfirmationLevel>().ToList();

            Assert.Equal(levels, levels.Select(l => SegmentStatus.GetValue(SegmentStatus.GetText(l))));
            // The count of distinct labels equals the count of levels, so no two levels share a
            // label.
            Assert.Equal(levels.Count, levels.Select(SegmentStatus.GetText).Distinct().Count());
        }

        [Fact]
        public void AnUnknownLabelIsUnspecified()
        {
            Assert.Equal(ConfirmationLevel.Unspecified, SegmentStatus.GetValue("draft"));
            Assert.Equal(ConfirmationLevel.Unspecified, SegmentStatus.GetValue(null));
        }
    }
}
