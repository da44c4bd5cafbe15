/*
 * Renders a checked list box as a scrollable white div holding one row per child node of the form
 * tree. Children are sorted by the number that follows "Items" in their keys. Each row pairs an
 * unchecked checkbox input with a label built from the child's segmented text. The container gets
 * the common positional and visual styles first and its own styles after, so its fixed background,
 * border and overflow rules follow any matching common ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers
{
    internal class CheckedListBoxControlHandler : IControlHandler
    {
        public IControlHandlerResponse Handle(FormTreeNode node, ControlHandlerContext context)
        {
            HtmlNode returnNode = context.HtmlDocument.CreateElement("div");

            string stylesFromCommonProperties = ControlHandlerHelper.CreateStylesFromCommonProperties(node.Properties);
            returnNode.Attributes.AddAll(
                ("style", stylesFromCommonProperties + GetControlContainerStyles()),
                ("data-type", "CheckedListBoxControl"));

            // Rows are appended in the order GetItems returns, so the HTML order follows the item
            // indexes rather than the order in which the children were stored.
            foreach (var nodeItem in GetItems(node))
            {
                var item = CreateListItem(nodeItem.Item2, context);
                returnNode.ChildNodes.Add(item);
            }
            
            return new ControlHandlerResponse(returnNode, returnNode, false);
        }

        private IEnumerable<(string, IList<(string, string)>)> GetItems(FormTreeNode node)
        {
            // LINQ OrderBy is a stable sort, so children with the same index keep their stored
            // order, including every key whose suffix fails to parse; ToList materialises the
            // sorted sequence once.
            return node.Children
                .OrderBy(GetItemIndex)
                .Select(childNode => (childNode.Key, childNode.SegmentedText))
                .ToList();
        }

        private int GetItemIndex(FormTreeNode node)
        {
            // Takes everything after the first "Items" in the key, so a key ending in "Items3"
            // yields 3, and "Items10" sorts after "Items2" numerically rather than as text.
            var indexStartPosition = node.Key.IndexOf("Items", StringComparison.Ordinal) + "Items".Length;

            // A suffix that is not a plain integer, including an empty one, makes the item sort as
            // index 0.
            if (!int.TryParse(node.Key.Substring(indexStartPosition), out var itemIndex))
            {
                return 0;
            }

            return itemIndex;
        }

        private HtmlNode CreateListItem(IList<(string, string)> segmentedText, ControlHandlerContext context)
        {
            var container = context.HtmlDocument.CreateElement("div");
            var input = context.HtmlDocument.CreateElement("input");
            var label = context.HtmlDocument.CreateElement("label");
            
            container.Attributes.Add("style", GetListItemStyles());
            input.Attributes.Add("type", "checkbox");
            label.Attributes.Add("style", GetLabelStyles());


            label.InnerHtml = ControlHandlerHelper.ConvertSegmentedTextToSpans(segmentedText, null);

            container.ChildNodes.Add(input);
            container.ChildNodes.Add(label);
            return container;
        }
        

        private string GetControlContainerStyles()
        {
            var styles = new StringBuilder()
                .AppendAll("background-color: white;", "border: 1px solid lightgray;", "overflow-y: auto;", "overflow-x: hidden;");

            return styles.ToString();
        }

        private string GetListItemStyles()
        {
            var styles = new StringBuilder()
                .AppendAll("display: flex;", "align-items: center;");

            return styles.ToString();
        }


        private string GetLabelStyles()
        {
            var styles = new StringBuilder()
                .AppendAll("overflow: hidden;", "white-space: nowrap;");
            return styles.ToString();
        }
    }
}
