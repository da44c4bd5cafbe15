using System;
using System.Collections.Generic;

namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// Mutable container whose children can be edited as a list.
    /// </summary>
    public interface IChangeableContainerNode : 
        IChangeableNode, 
        ITreeNode<IChangeableNode, IChangeableContainerNode>, 
        IList<IChangeableNode>
    {
        /// <summary>
        /// Find the first node matching the specified predicate.
        /// </summary>
        /// <param name="match">Specifies which node this operation is interested in</param>
        /// <param name="allSubNodes">Find in nested subnodes?</param>
        /// <returns>The first node matching the specified predicate</returns>
        IChangeableNode  Find(Predicate<IChangeableNode> match, bool allSubNodes);
    }
}
