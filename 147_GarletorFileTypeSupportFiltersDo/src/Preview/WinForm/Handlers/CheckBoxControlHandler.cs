/*
 * Renders a check box as a flex container that holds a checkbox input followed by a label with the
 * control's segmented text. The container takes the control's size and position. Both children are
 * centred vertically by automatic top and bottom margins.
 */
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
    internal class CheckBoxControlHandler : IControlHandler
    {
        public IControlHandlerResponse? Handle(FormTreeNode node, ControlHandlerContext context)
        {
            var containerNode = context.HtmlDocument.CreateElement("div");

            var containerStyles = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties) + GetCustomContainerStyles();
            containerNode.Attributes.AddAll(new[]
            {
                ("style", containerStyles),
                ("data-type", "CheckBoxControl")
            });

            var checkBoxNode = context.HtmlDocument.CreateElement("input");
            var checkBoxLabelNode = context.HtmlDocument.CreateElement("label");
            checkBoxLabelNode.InnerHtml = ControlHandlerHelper.ConvertSegmentedTextToSpans(node.SegmentedText);

            // The label's for attribute and the input's id both come from the node key, so
            // clicking the label toggles the checkbox; two check boxes with the same key would
            // share one id.
            checkBoxLabelNode.Attributes.AddAll(new[]
            {
                ("for", node.Key),
                ("style", GetCustomContainerChildrenStyles())
            });

            checkBoxNode.Attributes.AddAll(new[]
            {
                ("id", node.Key),
                ("type", "checkbox"),
                ("style", GetCustomContainerChildrenStyles())
            });

            containerNode.ChildNodes.Add(checkBoxNode);
            containerNode.ChildNodes.Add(checkBoxLabelNode);

            // The container is both the root element and the attachment point for any child
            // controls.
            return new ControlHandlerResponse(containerNode, true);
        }

        private string GetCustomContainerStyles()
        {
            return "display: flex;";
        }

        private string GetCustomContainerChildrenStyles()
        {
            return "margin-top: auto; margin-bottom: auto";
        }
    }
}
