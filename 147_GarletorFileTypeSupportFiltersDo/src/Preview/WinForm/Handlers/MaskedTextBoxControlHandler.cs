/*
 * Renders a masked text box as a white bordered div containing the node's segmented text as spans.
 * Its styles keep the text on one line, clip any overflow and centre it vertically with flex
 * alignment. They come after the common property styles, so these fixed rules follow any matching
 * common ones.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
    internal class MaskedTextBoxControlHandler : IControlHandler
    {
        public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
        {
            var returnNode = context.HtmlDocument.CreateElement("div");

            string stylesFromCommonProperties = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties);

            returnNode.Attributes.AddAll(
                ("style", stylesFromCommonProperties + GetControlContainerStyles()),
                ("data-type", "MaskedTextBoxControl"));

            // The preview shows the node's text as plain spans rather than an input element, so it
            // cannot be edited.
            returnNode.InnerHtml = ControlHandlerHelper.ConvertSegmentedTextToSpans(node.SegmentedText, null);

            return new ControlHandlerResponse(returnNode, true);
        }


        private string GetControlContainerStyles()
        {
            var styles = new StringBuilder()
                .AppendAll("background-color: white;", "border: 1px solid lightgray;", "overflow: hidden;", "white-space: nowrap;", "display: flex;", "align-items: center;");

            return styles.ToString();
        }

    }
}
