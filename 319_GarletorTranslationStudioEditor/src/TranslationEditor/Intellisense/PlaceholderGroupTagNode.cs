using System.Collections.Generic;
using System.Linq;

using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// Placeholder group tag node. It is used to group maches for the same tags into a single list item.
    /// </summary>
    public class PlaceholderGroupTagNode : IPlaceholderTagNode
    {
        /// <summary>
        /// Insertion order matters. Member 0 answers tag, parent, root, previous sibling and
        /// visitor calls. The last member answers the next sibling.
        /// </summary>
        private readonly IList<IPlaceholderTagNode> _placeholderNodes;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PlaceholderGroupTagNode()
        {
            _placeholderNodes = new List<IPlaceholderTagNode>();
        }

        /// <summary>
        /// Add placeholder node to the group.
        /// </summary>
        /// <param name="placeholderNode">The new node.</param>
        public void Add(IPlaceholderTagNode placeholderNode)
        {
            _placeholderNodes.Add(placeholderNode);
        }

        /// <summary>	Gets an enumerator. </summary>
        /// <returns>	The enumerator for the group of placeholder tags. </returns>
        public IEnumerator<IPlaceholderTagNode> GetEnumerator()
        {
            return _placeholderNodes.GetEnumerator();
        }

        /// <summary>	Gets the placeholder tag. </summary>
        /// <value>	The placeholder tag. </value>
        public IPlaceholderTag PlaceholderTag
        {
            get
            {
                // The group shows as its first member's tag. Callers must handle null for a group
                // with no members.
                return _placeholderNodes.Any() ? _placeholderNodes[0].PlaceholderTag : null;
            }
        }

        /// <summary>	Gets the next sibling. </summary>
        /// <value>	The next sibling. </value>
        public IAbstractNode NextSibling
        {
            get
            {
                // The next sibling comes from the last member and the previous sibling from the
                // first, so the group spans from its first tag to its last. An empty group returns
                // null.
                return _placeholderNodes.Any() ? _placeholderNodes[_placeholderNodes.Count - 1].NextSibling : null;
            }
        }

        /// <summary>	Gets a parent. </summary>
        /// <value>	The parent. </value>
        public IAbstractContainerNode Parent
        {
            get
            {
                // Members are assumed to share one tree, so the first member's parent stands for
                // all of them.
                return _placeholderNodes.Any() ? _placeholderNodes[0].Parent : null;
            }
        }

        /// <summary>	Gets the previous sibling. </summary>
        /// <value>	The previous sibling. </value>
        public IAbstractNode PreviousSibling
        {
            get
            {
                return _placeholderNodes.Any() ? _placeholderNodes[0].PreviousSibling : null;
            }
        }

        /// <summary>	Gets the root. </summary>
        /// <value>	The root. </value>
        public IAbstractContainerNode Root
        {
            get
            {
                return _placeholderNodes.Any() ? _placeholderNodes[0].Root : null;
            }
        }

        /// <summary>
        /// Only the first member is visited, so a visitor sees the group as one tag. An empty group
        /// visits nothing.
        /// </summary>
        public void AcceptNodeVisitor(INodeVisitor visitor)
        {
            if (_placeholderNodes.Any())
            {
                _placeholderNodes[0].AcceptNodeVisitor(visitor);
            }
        }

        public IAbstractMarkupData Item
        {
            get { return _placeholderNodes.Any() ? _placeholderNodes[0].Item : null; }
        }
    }
}
