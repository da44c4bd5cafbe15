/*
 * Renders a link label like a plain label: a span of the node's segmented text with the common
 * property styles. It then adds blue underlined text so it looks like a hyperlink, but no href is
 * set, so the link is styling only.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
    internal class LinkLabelControlHandler : IControlHandler
    {
        public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
        {
            var returnNode = context.HtmlDocument.CreateElement("span");
            returnNode.InnerHtml = ControlHandlerHelper.ConvertSegmentedTextToSpans(node.SegmentedText, null);

            string stylesFromCommonProperties = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties);

            returnNode.Attributes.AddAll(
                ("style", stylesFromCommonProperties +  GetCustomControlStyles()),
                ("data-type", "LinkLabelControl"));

            return new ControlHandlerResponse(returnNode, true);
        }

        private string GetCustomControlStyles()
        {
            // These rules are appended after the common styles, so this colour replaces any colour
            // set there.
            var styles = new StringBuilder().AppendAll(
                "color: rgb(0,0,255);", 
                "text-decoration: underline;");
            return styles.ToString();
        }

    }
}
