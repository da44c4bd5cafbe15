/*
 * Carries a handler's result: the element that stands for the control, the element that the
 * control's children are appended under, and whether the converter should visit those children
 * itself.
 */
using HtmlAgilityPack;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm
{
    internal class ControlHandlerResponse : IControlHandlerResponse
    {
        public HtmlNode? RootNode { get; set; }

        public HtmlNode? NodeToAttachTo { get; set; }

        public bool HandleChildren { get; set; }

        /// <summary>
        /// The control element serves as its own attachment point for children.
        /// </summary>
        public ControlHandlerResponse(HtmlNode controlNode, bool handleChildren)
        {
            RootNode = controlNode;
            NodeToAttachTo = controlNode;
            HandleChildren = handleChildren;
        }

        public ControlHandlerResponse(HtmlNode? controlNode, HtmlNode? nodeToAttachTo, bool handleChildren)
        {
            RootNode = controlNode;
            NodeToAttachTo = nodeToAttachTo;
            HandleChildren = handleChildren;
        }
    }
}
