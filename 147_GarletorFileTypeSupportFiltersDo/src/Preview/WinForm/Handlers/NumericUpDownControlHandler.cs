/*
 * Renders a numeric up-down as a flex container with a value area on the left and a stack of two
 * arrow glyphs on the right. The container gets the common property styles followed by its own
 * border, background and spacing rules. The value area always shows 0, because no property of the
 * node is read for it. The two arrows are separate divs sharing one style, stacked inside an
 * inline-block wrapper.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
    internal class NumericUpDownControlHandler : IControlHandler
    {
        /// <summary>
        /// HTML character references used as the arrow contents; they are written directly as
        /// InnerHtml, so the text must stay valid HTML.
        /// </summary>
        private const string ArrowUpSymbol = "&#9652;";
        private const string ArrowDownSymbol = "&#9662;";
        public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
        {
            var containerNode = context.HtmlDocument.CreateElement("div");
            var valueParentNode = context.HtmlDocument.CreateElement("div");
            var verticalStepsNode = context.HtmlDocument.CreateElement("div");
            var arrowUpNode = context.HtmlDocument.CreateElement("div");
            var arrowDownNode = context.HtmlDocument.CreateElement("div");

            var stylesFromCommonProperties = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties);
           
            containerNode.Attributes.AddAll(
                ("style", stylesFromCommonProperties + GetCustomControlStylesForParentContainer()),
                ("data-type", "NumericUpDownControl"));
            valueParentNode.Attributes.Add("style", GetCustomControlStylesForNumberContainer());
            verticalStepsNode.Attributes.Add("style", "display: inline-block;");
            arrowUpNode.Attributes.Add("style", GetCustomControlStylesForArrow());
            arrowDownNode.Attributes.Add("style", GetCustomControlStylesForArrow());

            arrowUpNode.InnerHtml = ArrowUpSymbol;
            arrowDownNode.InnerHtml = ArrowDownSymbol;
            // The value shown is the literal 0, whatever the node holds.
            valueParentNode.InnerHtml = "0";

            // The arrows go into the steps wrapper before it is attached. The value area is added
            // first, so justify-content space-between puts it at the left and the arrows at the
            // right.
            verticalStepsNode.ChildNodes.Add(arrowUpNode);
            verticalStepsNode.ChildNodes.Add(arrowDownNode);
            containerNode.ChildNodes.Add(valueParentNode);
            containerNode.ChildNodes.Add(verticalStepsNode);


            return new ControlHandlerResponse(containerNode, true);
        }

        private string GetCustomControlStylesForParentContainer()
        {
            var styles = new StringBuilder()
                .AppendAll(
                    "border: 1px solid lightgray;", 
                    "background-color: white;",
                    "display: flex;",
                    "justify-content: space-between;",
                    "align-items: center;");
            return styles.ToString();

        }
        private string GetCustomControlStylesForNumberContainer()
        {
            var styles = new StringBuilder()
                .AppendAll(
                    "display: inline-block;", 
                    "color: black;",
                    "padding-left: 5px;");
            return styles.ToString();
        }
        /// <summary>
        /// A height and line-height of 10px each keep the two arrows in a compact 20px stack.
        /// </summary>
        private string GetCustomControlStylesForArrow()
        {
            var styles = new StringBuilder()
                .AppendAll(
                    "color: gray;", 
                    "height: 10px;", 
                    "line-height: 10px;");
            return styles.ToString();
        }
    }
}
