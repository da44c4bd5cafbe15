/*
 * Renders a button control as an HTML button. Its content is the control's segmented text, its
 * size and position come from its common properties, and it is styled to inherit the page font.
 */
using System.Text;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
    internal class ButtonControlHandler : IControlHandler
    {
        public IControlHandlerResponse? Handle(FormTreeNode node, ControlHandlerContext context)
        {
            var buttonNode = context.HtmlDocument.CreateElement("button");
            buttonNode.InnerHtml = ControlHandlerHelper.ConvertSegmentedTextToSpans(node.SegmentedText);

            var buttonStyles = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties) + GetCustomStyles();
            buttonNode.Attributes.AddAll(new[]
            {
                ("style", buttonStyles),
                ("data-type", "ButtonControl")
            });

            // Passing true makes the converter append child controls inside this button element.
            return new ControlHandlerResponse(buttonNode, true);
        }

        private string GetCustomStyles()
        {
            // These entries are joined in order after the common styles, so the font and border
            // rules follow the width, height and position rules.
            return new StringBuilder().AppendAll(new[]
                   {
                       "font-size: inherit;",
                       "font-family: inherit;",
                       "border: 1.4px solid lightgray"
                   })
                   .ToString();
        }
    }
}
