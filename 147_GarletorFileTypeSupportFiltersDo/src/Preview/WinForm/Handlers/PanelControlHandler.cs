/*
 * Renders a panel as an empty div styled only by the common property styles and tagged with
 * data-type PanelControl. The node's text is not rendered, so the panel shows only what those
 * styles produce, such as its position and size.
 */
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
    internal class PanelControlHandler : IControlHandler
    {
        public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
        {
            var returnNode = context.HtmlDocument.CreateElement("div");

            string stylesFromCommonProperties = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties);
            returnNode.Attributes.AddAll(
                ("style", stylesFromCommonProperties),
                ("data-type", "PanelControl"));

            return new ControlHandlerResponse(returnNode, true);
        }
    }
}
