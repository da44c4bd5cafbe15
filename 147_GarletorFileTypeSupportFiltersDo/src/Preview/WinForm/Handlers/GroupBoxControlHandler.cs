/*
 * Renders a group box as a div with a light grey border and its caption in a span placed over the
 * top edge. The container takes the common property styles followed by the border rule. The
 * caption's text comes from the node's segmented text.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
    internal class GroupBoxControlHandler : IControlHandler
    {
        public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
        {
            var returnNode = context.HtmlDocument.CreateElement("div");

            string stylesFromCommonProperties = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties) + GetCustomStylesForContainer();
            returnNode.Attributes.AddAll(
                ("style", stylesFromCommonProperties),
                ("data-type", "GroupBoxControl"));

            var nameNode = context.HtmlDocument.CreateElement("span");

            nameNode.InnerHtml = ControlHandlerHelper.ConvertSegmentedTextToSpans(node.SegmentedText, null);
            nameNode.Attributes.Add("style", GetCustomStylesForLabel());
            returnNode.ChildNodes.Add(nameNode);

            return new ControlHandlerResponse(returnNode, true);
        }

        private string GetCustomStylesForContainer()
        {
            return "border: 1px solid lightgray; ";
        }

        private string GetCustomStylesForLabel()
        {
            // Absolute positioning places the caption 7px above and 3px right of the top-left
            // corner of its nearest positioned ancestor. This lifts it onto the border line when
            // that ancestor is the group box container.
            var styles = new StringBuilder()
                .AppendAll(
                    "position: absolute;",
                    "top: -7px;",
                    "left: 3px;");
            return styles.ToString();
        }
    }
}
