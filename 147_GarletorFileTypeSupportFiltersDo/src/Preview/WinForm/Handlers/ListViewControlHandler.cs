/*
 * Renders a list view as a placeholder: a div sized and placed by the common property styles that
 * shows the text "unsupported control" in grey instead of the list's contents. Unlike the other
 * handlers here, it adds no data-type attribute.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
    internal class ListViewControlHandler : IControlHandler
    {
        public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
        {
            var returnNode = context.HtmlDocument.CreateElement("div");
            // The node's items and text are not read. The inner span's auto margin, together with
            // the container's flex display, centres the placeholder text.
            returnNode.InnerHtml = @"<span style=""margin:auto"">unsupported control<span>";

            string stylesFromCommonProperties = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties);

            var customStyles = GetCustomControlStyles();

            returnNode.Attributes.Add("style", stylesFromCommonProperties + customStyles);

            return new ControlHandlerResponse(returnNode, false);
        }

        private string GetCustomControlStyles()
        {
            var styles = new StringBuilder()
                .AppendAll(
                    "border: 0.01px solid lightgray;", 
                    "border-style: solid;",
                    "color: gray;", "box-sizing: border-box;", 
                    "padding: 3px;", "display: flex;",
                    "border-radius: 1px;");
            return styles.ToString();
        }
    }
}
