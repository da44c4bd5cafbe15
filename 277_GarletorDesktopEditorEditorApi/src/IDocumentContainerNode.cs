using System.Collections;
using System.Collections.Generic;

namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// The root container of a framework document; it holds the document properties.
    /// </summary>
    public interface IDocumentContainerNode : IAbstractContainerNode, INode, IAbstractNode, ITreeNode<IAbstractNode, IAbstractContainerNode>, IEnumerable<IAbstractNode>, IEnumerable
    {
        Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties DocumentProperties { get; }
    }
}
