/*
 * A mutable start/end node that adds a settable IsGhost flag to IStartEndNode.
 */
namespace Garletor.DesktopEditor.EditorApi
{
    public interface IChangeableStartEndNode:
        IChangeableNode,
        IStartEndNode
    {
        #region Properties

        bool IsGhost { get;set; }

        #endregion
    }
}
