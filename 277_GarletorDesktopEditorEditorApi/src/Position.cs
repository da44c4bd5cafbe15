using System;
using System.Collections.Generic;
using System.Linq;
namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A caret position: a node plus a character offset, which is meaningful only inside text
    /// nodes.
    /// </summary>
    public class Position : ICloneable, IComparable<Position>
    {
        #region constructors

        public Position()
        {
        }

        public Position(IAbstractContentNode node)
            : this()
        {
            _Node = node;
        }

        public Position(ITextNode node, long textOffset)
            : this(node)
        {
            _TextOffset = textOffset;
        }

        public Position(Position other)
        {
            if (other != null)
            {
                _Node = other._Node;
                _TextOffset = other._TextOffset;
            }
        }

        #endregion

        #region properties

        private IAbstractContentNode _Node = null;
        public IAbstractContentNode Node
        {
            get
            {
                return _Node;
            }
            set
            {
                _Node = value;
            }
        }

        private long _TextOffset = 0;
        public long TextOffset
        {
            get
            {
                return _TextOffset;
            }
            set
            {
                _TextOffset = value;
            }
        }

        public virtual bool IsValid
        {
            get
            {
                if (_Node == null)
                {
                    // It doesn't make sense to have a position if we don't point at a node.
                    return false;
                }
                if (_TextOffset < 0)
                {
                    // And going back to a negative text position also makes no sense.
                    return false;
                }
                if (_TextOffset > 0)
                {
                    // If we are beyond the first character of a text node, we need to make sure the
                    // text offset points into the actual text.
                    var textNode = _Node as ITextNode;
                    if (textNode != null)
                    {
                        // The offset must not exceed the text length, so a position just past the
                        // last character counts as valid.
                        return _TextOffset <= textNode.Text.Properties.Text.Length;
                    }
                    else
                    {
                        // This branch always returns false, since the cast above already failed; a
                        // nonzero offset on a non-text node is invalid.
                        return _Node is ITextNode;
                    }
                }
                else
                {
                    // A node at the start position must be attached to a parent.
                    if (_Node.Parent == null)
                    {
                        // Detached nodes cannot be ordered, because comparison needs the ancestor
                        // chain.
                        return false;
                    }
                }
                return true;
            }
        }

        #endregion

        #region methods

        public bool IsBefore(Position other)
        {
            try
            {
                // CompareTo throws for nodes under different roots; these helpers treat that case
                // as neither before nor after.
                return CompareTo(other) < 0;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        public bool IsAfter(Position other)
        {
            try
            {
                return CompareTo(other) > 0;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
        #endregion
        
        public List<IAbstractContainerNode> GetAncestors()
        {
            List<IAbstractContainerNode> ancestors = new List<IAbstractContainerNode>();

            IAbstractContainerNode current = Node.Parent;
            while (current != null)
            {
                // Inserting at index 0 orders the list from root to direct parent, so two lists
                // can be matched from the start.
                ancestors.Insert(0, current);
                current = current.Parent;
            }

            return ancestors;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            Position other = (Position)obj;
            // Invalid positions never compare equal, not even to themselves.
            if (!IsValid || !other.IsValid)
            {
                return false;
            }
            if (Node != other.Node)
            {
                return false;
            }
            if (other.TextOffset != TextOffset)
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Invalid positions may share a hash code and still be unequal, which keeps the hash
            // contract intact.
            return (Node != null ? Node.GetHashCode() : 0) ^ TextOffset.GetHashCode();
        }

        #region ICloneable Members

        public object Clone()
        {
            return new Position(this);
        }

        #endregion

        #region IComparable<Position> Members

        // compare 2 Positions
        public int CompareTo(Position other)
        {
            if (other == null)
            {
                return 1;
            }
            bool valid = IsValid;
            bool otherValid = other.IsValid;
            if (!valid && !otherValid)
            {
                // Two invalid positions sort as equal, although Equals reports them unequal.
                return 0;
            }
            if (!valid)
            {
                // represent invalid Position as smallest position
                return -1;
            }
            if (!otherValid)
            {
                // represent invalid Position as smallest position
                return 1;
            }

            IAbstractContainerNode[] ancestors = GetAncestors().ToArray();
            IAbstractContainerNode[] otherAncestors = other.GetAncestors().ToArray();

            IAbstractContainerNode parent = null;

            // The smallest of the 2 ancestor set lengths
            int smallestParentLength = Math.Min(ancestors.Length, otherAncestors.Length);

            // index of the first ancestor level at which the two positions differ
            int commonParentIndex = 0;

            // Look for common parent and child index values - going from the start

            for (; commonParentIndex < smallestParentLength; commonParentIndex++)
            {
                if (ancestors[commonParentIndex] != otherAncestors[commonParentIndex])
                {
                    break;
                }
                parent = ancestors[commonParentIndex];
            }

            if (parent == null)
            {
                // No shared first ancestor means separate trees, or a node without a parent;
                // callers such as IsBefore catch this.
                throw new ArgumentException("Cannot compare nodes that are from different root containers.");
            }

            IAbstractNode node = _Node;
            if (commonParentIndex < ancestors.Length)
            {
                // Moves up to this position's ancestor one level below the common parent, so both
                // nodes being compared are siblings.
                node = ancestors[commonParentIndex];
            }

            IAbstractNode otherNode = other._Node;
            if (commonParentIndex < otherAncestors.Length)
            {
                otherNode = otherAncestors[commonParentIndex];
            }

            if (node == otherNode)
            {
                // Same sibling: either the same node or both inside it, and offsets decide.
                // Example: offsets 3 and 5 give -1.
                return _TextOffset.CompareTo(other._TextOffset);
            }

            // look for the other node after our node
            IAbstractNode after = node.NextSibling;
            // Linear scan of later siblings; if otherNode is never found, it must come earlier.
            for (;after != null && after != otherNode; after = after.NextSibling)
            {
            }
            
            if (after == null)
            {
                // other node is before our node - we're after
                return 1;
            }
            // other node is after our node - we're before
            return -1;
        }

        #endregion
    }
}
