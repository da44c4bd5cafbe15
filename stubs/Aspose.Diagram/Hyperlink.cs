// Stand-in for Aspose.Diagram's Hyperlink: a hyperlink of a shape.
namespace Aspose.Diagram
{
    public class Hyperlink
    {
        public string Name { get; set; }

        public StrValue Address { get; } = new StrValue(null);

        public StrValue SubAddress { get; } = new StrValue(null);

        public StrValue Description { get; } = new StrValue(null);

        public StrValue ExtraInfo { get; } = new StrValue(null);
    }
}
