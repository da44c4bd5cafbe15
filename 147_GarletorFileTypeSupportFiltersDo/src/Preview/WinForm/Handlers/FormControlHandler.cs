/*
 * Renders the top-level form as a window frame: an outer div holding an absolutely positioned
 * title bar and, directly beneath it, an absolutely positioned body. Both take their position from
 * the form's location and their size from the form size, so header and body share the same left
 * edge and width. The body node is returned alongside the outer structure, so the caller receives
 * both the frame and its inner area.
 */
using System.Text;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.ResxResourceReader.MappedEntities;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
    internal class FormControlHandler : IControlHandler
    {
        /// <summary>
        /// Height of the title bar; the body's top is offset by the same amount so that it starts
        /// exactly where the header ends.
        /// </summary>
        private const int FrameHeaderSize = 32;
        /// <summary>
        /// Width in pixels of the body's left, right and bottom border; the body's top border is
        /// set to 0.
        /// </summary>
        private const int BorderSize = 7;

        public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
        {
            var (structure, body) = CreateFormStructure(node, context.HtmlDocument);
            structure.Attributes.Add("data-type", "FormControl");

            return new ControlHandlerResponse(structure, body, true);
        }

        private (HtmlNode, HtmlNode) CreateFormStructure(FormTreeNode node, HtmlDocument html)
        {
            var size = ControlHandlerHelper.GetFormSize(node.Properties);
            var location = ControlHandlerHelper.GetLocation(node.Properties);

            var structure = html.CreateElement("div");
            var header = CreateFrameHeader(node, size, location, html);
            var body = CreateFrameBody(size, location, html);

            structure.AppendChild(header);
            structure.AppendChild(body);

            return (structure, body);
        }

        private HtmlNode CreateFrameHeader(FormTreeNode node, MappedSize size, MappedPoint location, HtmlDocument html)
        {
            var header = html.CreateElement("div");

            // With box-sizing border-box, the 6px vertical padding falls inside the fixed
            // FrameHeaderSize height. Width is the form width plus 14, the same as the body width,
            // so the two edges line up. For example, a form at (10, 20) puts the header at top 20
            // and left 10.
            var styles = new StringBuilder()
                .AppendAll(
                    "background: linear-gradient(180deg, rgba(195,209,223,1) 0%, rgba(214,228,241,1) 84%);",
                    "box-sizing: border-box;",
                    "border-top-right-radius: 8px;",
                    "border-top-left-radius: 8px;",
                    "border-bottom: none;",
                    "color: black;",
                    "padding: 6px 10px;",
                    "position: absolute;",
                    "display: flex;",
                    "justify-content: space-between;",
                    $"top: {location.Y};",
                    $"left: {location.X};",
                    $"width: {size.Width + 14};",
                    $"height: {FrameHeaderSize};");

            header.Attributes.Add("style", styles.ToString());

            var spanStyles = new StringBuilder()
                .AppendAll(
                    "font-style: normal;",
                    "border: 0.1px solid lightblue;",
                    "border-radius: 3px;",
                    "background: linear-gradient(180deg, rgba(195,209,223,1) 0%, rgba(214,228,241,1) 94%);",
                    "margin: 0 1px;");
            
            // The title is the form's segmented text converted to spans. The right-hand block
            // holds three icon glyphs in italic elements that share spanStyles and the same
            // padding.
            header.InnerHtml = new StringBuilder().AppendAll(
                "<div style=\"padding-top:6px; font-size: 11px;\">",
                ControlHandlerHelper.ConvertSegmentedTextToSpans(node.SegmentedText, null),
                "</div>",
                "<div style=\"cursor: pointer; color: white; font-size: 13px; font-weight: bold;\">",
                $"<i style=\"{spanStyles} padding: 0px 9px 6px 9px;\">&#128469;</i>",
                $"<i style=\"{spanStyles} padding: 0px 9px 6px 9px; \">&#x1F5D6;</i>",
                $"<i style=\"{spanStyles} padding: 0px 9px 6px 9px;\">&#128473;</i>",
                "</div>"
            ).ToString();

            return header;
        }

        private HtmlNode CreateFrameBody(MappedSize size, MappedPoint locationInfo, HtmlDocument html)
        {
            var body = html.CreateElement("div");

            // Top is the form's Y plus FrameHeaderSize, so a form at Y 20 places the body at 52,
            // just below the header. The top border is 0, so no line separates body from header.
            // Height adds 7, the same value as BorderSize.
            var styles = new StringBuilder()
                .AppendAll(
                    "background: #f0f0f0;",
                    $"border: {BorderSize}px solid #CDDBE8;",
                    "border-image: linear-gradient(0deg, rgba(195,209,223,1) 0%, rgba(214,228,241,1) 84%);",
                    "border-image-slice: 1;",
                    "border-top: 0px;",
                    "box-sizing: border-box;",
                    "border-radius: 2px;",
                    "position: absolute;",
                    $"top: {locationInfo.Y + FrameHeaderSize};",
                    $"left: {locationInfo.X};",
                    $"width: {size.Width + 14};",
                    $"height: {size.Height + 7};");
            body.Attributes.Add(
                "style", 
                styles.ToString());

            return body;
        }
    }
}
