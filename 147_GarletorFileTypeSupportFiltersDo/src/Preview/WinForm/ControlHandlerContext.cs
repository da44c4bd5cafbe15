/*
 * Holds the HTML document shared by all control handlers and a callback that renders a child
 * form-tree node into that same document.
 */
using System;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm
{
    public class ControlHandlerContext
    {
        public HtmlDocument HtmlDocument { get; set; } = new HtmlDocument();

        internal Func<FormTreeNode?, HtmlNode?> ConvertFormTreeToHtml;
    }
}
