using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm
{
    /// <summary>
    /// Draws one kind of Windows Forms control of the form tree as HTML.
    /// </summary>
    internal interface IControlHandler
    {
        IControlHandlerResponse? Handle(FormTreeNode node, ControlHandlerContext context);
    }
}
