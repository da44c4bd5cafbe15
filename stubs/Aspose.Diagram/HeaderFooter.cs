// Stand-in for Aspose.Diagram's HeaderFooter: the printed headers and footers of a diagram, with their colour and font.
using System.Drawing;

namespace Aspose.Diagram
{
    public class HeaderFooter
    {
        public string HeaderLeft { get; set; }

        public string HeaderCenter { get; set; }

        public string HeaderRight { get; set; }

        public string FooterLeft { get; set; }

        public string FooterCenter { get; set; }

        public string FooterRight { get; set; }

        public Color HeaderFooterColor { get; set; } = Color.Black;

        public HeaderFooterFont HeaderFooterFont { get; } = new HeaderFooterFont();
    }
}
