// Stand-in for Aspose.Diagram's Misc: the miscellaneous cells of a shape; Comment is its screen tip, HideText hides its text.
namespace Aspose.Diagram
{
    public class Misc
    {
        public StrValue Comment { get; } = new StrValue(null);

        public BoolValue HideText { get; } = new BoolValue(BOOL.Undefined);
    }
}
