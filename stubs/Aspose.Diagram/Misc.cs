// Stand-in for Aspose.Diagram's Misc: the miscellaneous cells of a shape; Comment is its screen tip.
namespace Aspose.Diagram
{
    public class Misc
    {
        public StrValue Comment { get; } = new StrValue(null);
    }
}
