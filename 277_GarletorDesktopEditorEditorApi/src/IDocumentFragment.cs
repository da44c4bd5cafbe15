/*
 * A mutable, disposable node container that also carries document and file properties. Its node
 * factory is used to build text nodes that are added to the fragment.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.EditorApi
{
    public interface IDocumentFragment: 
        IChangeableContainerNode, IDisposable
    {
        #region Properties

        IDocumentProperties DocProperties { get;set; }

        IFileProperties FileProperties { get;set; }

        INodeFactory NodeFactory { get; }

        #endregion
    }
}
