/*
 * Trie node that keeps its children in a SortedDictionary, so walks over Children visit them in
 * character order. Its actions live in a list that the Add methods keep free of duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TellMe.Search.Implementation
{
    public class Node<T> : INode<T>
    {
        public Node()
        {
            IsEndOfWord = false;
            Children = new SortedDictionary<char, INode<T>>();
            Actions = new List<T>();
        }

        public bool IsEndOfWord { get; set; }

        public IDictionary<char, INode<T>> Children { get; }
        
        public ICollection<T> Actions { get; }

        public void AddChildDistinct(char character)
        {
            if (Children.ContainsKey(character))
                return;
            
            Children.Add(character, new Node<T>());
        }

        public void AddActionDistinct(T action)
        {
            // The duplicate check is a linear scan with default equality, so each add costs time
            // in proportion to the actions already at this node.
            if (Actions.Contains(action))
                return;
            
            Actions.Add(action);
        }

        public bool Contains(char character)
        {
            return Children.ContainsKey(character);
        }

        /// <summary>
        /// Returns null instead of throwing when the character has no child.
        /// </summary>
        public INode<T> GetChild(char character)
        {
            if (Children.ContainsKey(character) == false)
                return null;
            
            return Children[character];
        }
    }
}
