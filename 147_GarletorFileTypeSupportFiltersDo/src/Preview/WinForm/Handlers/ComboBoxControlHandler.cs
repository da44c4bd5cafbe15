/*
 * Renders a combo box as an empty select element with no options, so only its outline and styling
 * appear in the preview. It carries the common property styles followed by a fixed grey
 * background, border and text colour, so these fixed values follow any matching common
 * declarations.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
    internal class ComboBoxControlHandler: IControlHandler
    {
        public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
        {
            var returnNode = context.HtmlDocument.CreateElement("select");

            string stylesFromCommonProperties = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties) + GetDefaultStyles();

            returnNode.Attributes.AddAll(
                ("style", stylesFromCommonProperties),
                ("data-type", "ComboBoxControl"));

            return new ControlHandlerResponse(returnNode, true);
        }

        private string GetDefaultStyles()
        {
            var styles = new StringBuilder().AppendAll("background: #E1E1E1;", "border: 0.01px solid lightgray;", "border-style: solid;", "color: gray;");
            return styles.ToString();
        }
    }
}
