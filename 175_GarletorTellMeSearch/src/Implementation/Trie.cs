/*
 * Character trie that maps words to the actions indexed under them. Insert walks or creates one
 * node per character and attaches the action to the last node, which it marks as a word end.
 * Search returns a node's actions only when the path ends a word. SearchWithSuggestions also
 * gathers the actions of every word end below the prefix node. Enumeration collects the actions of
 * all nodes and drops duplicates.
 */
using System;
using System.Threading.Tasks;
using Garletor.TellMe.Search;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace Garletor.TellMe.Search.Implementation
{
    public class Trie<T> : ISearchCollection<T>
    {
        private readonly INode<T> _root;

        public Trie(INode<T> root)
        {
            _root = root;
        }

        /// <summary>
        /// Each keyword is split again on whitespace, so the keyword "new file" is indexed as "new"
        /// and "file" separately.
        /// </summary>
        public void Insert(IEnumerable<string> keywords, T action)
        {
            foreach (var keyword in keywords)
            {
                foreach (var item in keyword.SplitByWhiteSpace())
                    Insert(item, action);
            }
        }

        public IEnumerable<T> Search(string word)
        {
            var node = CrawlTo(word);
            // A path that is only a prefix of longer words, such as "fi" when only "file" was
            // inserted, ends at a node that does not end a word and gives no results.
            if (node == null || node.IsEndOfWord == false)
            {
                return new List<T>();
            }
            return node.Actions;
        }

        public IEnumerable<T> SearchWithSuggestions(string characters)
        {
            var results = new List<T>();
            
            // An empty string reaches no character and returns the root, so every word end in the
            // trie is collected.
            var root = CrawlTo(characters);
            if (root == null)
                return results;
            
            if (root.IsEndOfWord)
                MergeDistinct(results, root.Actions);
            
            // Detect awaits only its own recursive calls, which contain no other awaits, so the
            // task is already complete and Result does not wait. The prefix node's own actions
            // come first, followed by those found depth-first in the order the node's Children
            // yields them.
            var discoveredNodes = Detect(root, characters).Result;
            MergeDistinct(results, discoveredNodes);

            return results;
        }

        public IEnumerator<T> GetEnumerator()
        {
            var actions = GetActions(_root);
            var actionsDistinct = actions.Distinct();
            return actionsDistinct.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void Insert(string term, T action)
        {
            var node = _root;

            foreach (var character in term)
            {
                // AddChildDistinct keeps an existing child, so words share nodes along a common
                // prefix. Inserting "file" and then "find" reuses the f and i nodes.
                node.AddChildDistinct(character);
                node = node.GetChild(character);
            }

            // The action is attached only to the last node, so Search finds it only through the
            // full spelling of the word.
            node.IsEndOfWord = true;
            node.AddActionDistinct(action);
        }

        private INode<T> CrawlTo(string term)
        {
            var node = _root;

            foreach (var character in term)
            {
                // One missing character means no inserted word starts with this term.
                if (node.Contains(character) == false)
                    return null;

                node = node.GetChild(character);
            }
            
            return node;
        }

        /// <summary>
        /// Depth-first walk below node that collects, without duplicates, the actions of each
        /// descendant that ends a word.
        /// </summary>
        private async Task<ICollection<T>> Detect(INode<T> node, string prefix)
        {
            var discoveredActions = new List<T>();

            foreach (var child in node.Children)
            {
                if (child.Value.IsEndOfWord)
                    MergeDistinct(discoveredActions, child.Value.Actions);
                
                var discoveredNodes = Detect(child.Value, $"{prefix}{child.Key}");
                
                ICollection<T> collection = await discoveredNodes; 
                
                MergeDistinct(discoveredActions, collection);
            }

            return discoveredActions;
        }

        /// <summary>
        /// Only the first occurrence of an element is kept, in its original position, so the order
        /// of the merges decides the order of the results.
        /// </summary>
        private void MergeDistinct<K>(ICollection<K> into, IEnumerable<K> collection)
        {
            foreach (var element in collection)
            {
                if (into.Contains(element))
                    continue;
                
                into.Add(element);
            }
        }

        /// <summary>
        /// Gathers actions from every node, duplicates included. GetEnumerator removes the
        /// duplicates afterwards with Distinct.
        /// </summary>
        private IEnumerable<T> GetActions(INode<T> node)
        {
            var actions = new List<T>();

            actions.AddRange(node.Actions);

            foreach (var child in node.Children)
            {
                var childActions = GetActions(child.Value);
                actions.AddRange(childActions);
            }

            return actions;
        }
    }
}
