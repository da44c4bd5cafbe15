// Stand-in for Aspose.Diagram's DateTimeValue: a date cell value.
using System;

namespace Aspose.Diagram
{
    public class DateTimeValue
    {
        public DateTimeValue(DateTime value)
        {
            Value = value;
        }

        public DateTime Value { get; set; }
    }
}
