/*
 * Renders a label as a span holding the node's segmented text converted to spans. Its style is
 * exactly the common property styles with nothing of its own added, and it is tagged with
 * data-type LabelControl.
 */
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
    internal class LabelControlHandler : IControlHandler
    {
        public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
        {
            var returnNode = context.HtmlDocument.CreateElement("span");
            returnNode.InnerHtml = ControlHandlerHelper.ConvertSegmentedTextToSpans(node.SegmentedText, null);

            string stylesFromCommonProperties = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties);

            returnNode.Attributes.AddAll(
                ("style", stylesFromCommonProperties),
                ("data-type", "LabelControl"));

            return new ControlHandlerResponse(returnNode, true);
        }
    }
}
