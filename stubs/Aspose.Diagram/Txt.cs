// Stand-in for Aspose.Diagram's Txt: a run of a shape's text; a paragraph ends in "\r\n", a line break inside one is U+2028.
namespace Aspose.Diagram
{
    public class Txt : FormatTxt
    {
        public Txt(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }
}
