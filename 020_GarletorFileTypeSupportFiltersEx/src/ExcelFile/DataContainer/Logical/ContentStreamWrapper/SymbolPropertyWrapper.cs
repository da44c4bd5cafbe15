/*
 * Holds a symbol character's value and optional font and renders them as a self-closing symbol
 * placeholder tag. SetAttributes walks the attributes of an XML node and SetSymProperty keeps only
 * the one named "value", so Font is filled only through its property. The build output Accept
 * hands the wrapper to VisitSymbolWrapper unless the visitor is null.
 */
using System;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml.Serialization;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Excel.ExcelFile.DataContainer.Logical.ContentStreamWrapper
{
    public class SymbolPropertyWrapper : CharWrapper
    {
        private string _content;

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
        private string _font;

        public string Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgPresentationWrapper)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            if (wrapperVisitor != null)
            {
                wrapperVisitor.VisitSymbolWrapper(this);
            }
        }

        public override string GetPlaceholderTagContent()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<symbol");
            sb.Append(" ");
            // The font attribute is written only for a non-empty font: with font "F1" and content
            // "x" the tag is <symbol font="F1" value="x"/>, and without a font it is <symbol
            // value="x"/>.
            if (!string.IsNullOrEmpty(_font))
            {
                sb.Append("font=\"");
                sb.Append(_font);
                sb.Append("\"");
                sb.Append(" ");
            }


            sb.Append("value=\"");
            // The content goes through the shared utility's entity conversion before being placed
            // between the double quotes of the value attribute.
            sb.Append(Garletor.FileTypeSupport.Filters.Excel.Common.Utility.ConvertHTMLEntityToXMLEntityWithSingleQuote(_content));
            sb.Append("\"");
            sb.Append("/>");
            return sb.ToString();
        }

        public override string GetPlaceholderTagDisplayText()
        {
            return "symbol";
        }

        public void SetAttributes(XPathNavigator xpath)
        {

            // A clone is moved through the attributes so the caller's navigator keeps its position
            // on the node.
            XPathNavigator xp = xpath.Clone();
            // The first attribute is handled here and the loop below takes the rest until
            // MoveToNextAttribute returns false.
            xp.MoveToFirstAttribute();
            SetSymProperty(xp.Name, xp.Value);
            while (xp.MoveToNextAttribute())
            {
                SetSymProperty(xp.Name, xp.Value);
            }

        }

        private void SetSymProperty(string name, string value)
        {
            // The name match is case-sensitive and every other attribute is ignored; if "value"
            // appeared twice, the later one would win.
            if (name.Equals("value"))
            {
                _content = value;
            }
        }
    }
}
