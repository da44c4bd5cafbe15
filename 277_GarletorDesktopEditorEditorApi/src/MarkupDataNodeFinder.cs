/*
 * Predicates that test editor nodes against one markup item. A node matches only when it is an
 * IMarkupDataNode whose Item is the same instance, compared by reference. Other node types never
 * match.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.EditorApi
{
    public class MarkupDataNodeFinder
    {
        private readonly IAbstractMarkupData _Item;

        public MarkupDataNodeFinder(IAbstractMarkupData item)
        {
            _Item = item;
        }

        public bool IsItem(IAbstractContentNode node)
        {
            IMarkupDataNode markupDataNode = node as IMarkupDataNode;
            if (markupDataNode != null)
            {
                // The comparison is by reference, not by content equality.
                return markupDataNode.Item == _Item;
            }
            return false;
        }
        public bool IsItem(INode node)
        {
            IMarkupDataNode markupDataNode = node as IMarkupDataNode;
            if (markupDataNode != null)
            {
                return markupDataNode.Item == _Item;
            }
            return false;
        }
        /// <summary>
        /// This is not the negation of IsItem: a node that is not an IMarkupDataNode returns false
        /// from both methods.
        /// </summary>
        public bool IsNotItem(IAbstractContentNode node)
        {
            IMarkupDataNode markupDataNode = node as IMarkupDataNode;
            return markupDataNode != null && markupDataNode.Item != _Item;
        }
    }
}
