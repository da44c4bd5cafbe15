/*
 * Describes one trie node: its children keyed by character, the actions stored at it, and a flag
 * marking where an inserted word ends.
 */
using System.Collections.Generic;

namespace Garletor.TellMe.Search
{
    public interface INode<T>
    {
        IDictionary<char, INode<T>> Children { get; }

        ICollection<T> Actions { get; }

        bool IsEndOfWord { get; set; }

        bool Contains(char character);

        void AddChildDistinct(char character);

        void AddActionDistinct(T action);

        INode<T> GetChild(char character);
    }
}
