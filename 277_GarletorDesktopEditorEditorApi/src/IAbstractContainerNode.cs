using System;
using System.Collections.Generic;

namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A node that holds other nodes, bounded by start and end nodes, and can be enumerated over
    /// its children.
    /// </summary>
    public interface IAbstractContainerNode:
        INode,
        IAbstractNode,
        ITreeNode<IAbstractNode, IAbstractContainerNode>,
        IEnumerable<IAbstractNode>
    {
        #region Properties

        /// <summary>
        /// Boundary node that opens this container.
        /// </summary>
        IStartEndNode StartNode
        {
            get;
        }

        IStartEndNode EndNode
        {
            get;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Find the first node matching the specified predicate.
        /// </summary>
        /// <param name="match">Specifies which content node this operation is interested in</param>
        /// <param name="allSubNodes">Find in nested subnodes?</param>
        /// <returns>The first node matching the specified predicate</returns>
        INode Find(Predicate<INode> match, bool allSubNodes);

        /// <summary>
        /// Find the first content node matching the specified predicate.
        /// </summary>
        /// <param name="match">Specifies which content node this operation is interested in</param>
        /// <param name="searchAllSubNodes">Find in nested subnodes?</param>
        /// <returns>The first content node matching the specified predicate or null if not found</returns>
        IAbstractContentNode FindContentNode(Predicate<IAbstractContentNode> match, bool searchAllSubNodes);

        /// <summary>
        /// Find all nodes matching the specified predicate.
        /// </summary>
        /// <param name="match">Specifies which content node this operation is interested in</param>
        /// <param name="searchAllSubNodes">Find in nested subnodes?</param>
        /// <returns>All content nodes matching the specified predicate</returns>
        List<IAbstractNode> FindAllNodes(Predicate<IAbstractNode> match, bool searchAllSubNodes);

        #endregion
    }
}
