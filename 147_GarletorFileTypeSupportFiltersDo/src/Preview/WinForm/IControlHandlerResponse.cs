using HtmlAgilityPack;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm
{
    /// <summary>
    /// What a control handler made of a control: the node that stands for it, the node its children go into, and
    /// whether the converter goes on with its children.
    /// </summary>
    internal interface IControlHandlerResponse
    {
        HtmlNode? RootNode { get; set; }

        HtmlNode? NodeToAttachTo { get; set; }

        bool HandleChildren { get; set; }
    }
}
