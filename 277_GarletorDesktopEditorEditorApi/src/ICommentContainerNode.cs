/*
 * A node that is both markup data and a container of abstract nodes, and exposes its comment
 * marker read-only.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.EditorApi
{
    public interface ICommentContainerNode:
        IMarkupDataNode,
        IAbstractContainerNode
    {
        #region Properties

        ICommentMarker CommentMarker
        {
            get;
        }

        #endregion
    }
}
