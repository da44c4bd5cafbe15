// Stand-in for Aspose.Diagram's HeaderFooterFont: the font of the printed headers and footers.
namespace Aspose.Diagram
{
    public class HeaderFooterFont
    {
        public string FaceName { get; set; }

        public int Weight { get; set; } = 400;

        public BOOL Italic { get; set; } = BOOL.False;

        public BOOL Underline { get; set; } = BOOL.False;

        public BOOL StrikeOut { get; set; } = BOOL.False;
    }
}
