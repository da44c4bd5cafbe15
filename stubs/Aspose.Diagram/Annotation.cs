// Stand-in for Aspose.Diagram's Annotation: a comment on a page or on one of its shapes (ShapeID 0 for the page).
using System;

namespace Aspose.Diagram
{
    public class Annotation
    {
        public StrValue Comment { get; } = new StrValue(null);

        public IntValue MarkerIndex { get; } = new IntValue(0);

        public IntValue ReviewerID { get; } = new IntValue(0);

        public DateTimeValue Date { get; } = new DateTimeValue(DateTime.MinValue);

        public DateTimeValue EditDate { get; } = new DateTimeValue(DateTime.MinValue);

        public long ShapeID { get; set; }
    }
}
