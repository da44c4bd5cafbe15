/*
 * Renders a radio button as a flex div holding a radio input followed by a label with the node's
 * segmented text. The input's id and the label's for attribute are both the node key, which ties
 * the label to the input so that clicking the text selects the button. Duplicate keys would
 * therefore give duplicate ids.
 */
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;


namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
    internal class RadioButtonControlHandler : IControlHandler
    {
        public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
        {
            var returnNode = context.HtmlDocument.CreateElement("div");
            var label = context.HtmlDocument.CreateElement("label");
            var input = context.HtmlDocument.CreateElement("input");
            
            // Here the flex rule comes before the common styles, unlike most handlers, so a common
            // property that sets display would override it.
            string stylesFromCommonProperties = GetCustomContainerStyles() + ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties);
            
            returnNode.Attributes.AddAll(
                ("style", stylesFromCommonProperties),
                ("data-type", "RadioButtonControl"));

            label.InnerHtml = ControlHandlerHelper.ConvertSegmentedTextToSpans(node.SegmentedText, null);

            label.Attributes.AddAll(
                ("for", node.Key), 
                ("style", GetCustomContainerChildrenStyles()));

            input.Attributes.AddAll(
                ("id", node.Key),
                ("type", "radio"), 
                ("style", GetCustomContainerChildrenStyles()));
            
            returnNode.ChildNodes.Add(input);
            returnNode.ChildNodes.Add(label);

            return new ControlHandlerResponse(returnNode, true);
        }

        private string GetCustomContainerStyles()
        {
            return "display: flex;";
        }

        /// <summary>
        /// Auto top and bottom margins inside the flex container centre the input and the label
        /// vertically.
        /// </summary>
        private string GetCustomContainerChildrenStyles()
        {
            return "margin-top: auto; margin-bottom: auto";
        }
    }
}
