namespace Garletor.FileTypeSupport.Filters.Yaml.Parser.ExtractionService
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Rebuilds one nested JSON tree from flat parsed nodes, each carrying its path of keys and
    /// list indexes, and keeps every leaf's read position.
    /// </summary>
    internal class JTokenHierarchyBuilder
    {
        private readonly List<ParsedNode> _nodes;
        private readonly IDictionary<int, int> _subscriptMappings;

        public JTokenHierarchyBuilder(List<ParsedNode> nodes, IDictionary<int, int> subscriptMappings)
        {
            this._nodes = nodes;
            // Copied so that indexes added while building never change the caller's dictionary.
            this._subscriptMappings = new Dictionary<int, int>(subscriptMappings);
        }

        /// <summary>
        /// Returns null when there are no nodes. The first node builds the whole chain of wrappers
        /// and later nodes are merged into it.
        /// </summary>
        public JToken Build()
        {
            JToken root = null;

            for (int i = 0; i < this._nodes.Count; ++i)
            {
                ParsedNode parsedNode = this._nodes[i];
                // The loop position i is stored on the leaf so the read order survives after the
                // leaves are regrouped by path.
                var tokenForNode = new JValueWithNodeIndex(parsedNode.Value, i);

                if (root == null)
                {
                    root = this.GetFakeObjectHierarchyRepresentingNode(tokenForNode, parsedNode.Path, 0);
                }
                else
                {
                    this.AddNodeToHierarchy(root, tokenForNode, parsedNode.Path);
                }
            }

            return root;
        }
        
        /// <returns>The root element of the hierarchy that was built</returns>
        private JToken GetFakeObjectHierarchyRepresentingNode(JToken tokenForNode, List<IPathEntry> path, int startIndexInPath)
        {
            JToken result = tokenForNode;

            int pathCount = path.Count;
            // Indexes are mapped in forward path order, so an outer list index gets its number
            // before an inner one.
            for (int pathIndex = startIndexInPath; pathIndex < pathCount; ++pathIndex)
            {
                if (path[pathIndex] is IndexPathEntry indexPathEntry)
                {
                    // We do not expect indexes to be in continuous order when they are beyond 0
                    // This basically normalizes the index values of items in arrays, so that items that in the original structure have indexes 0, 4, 5, 8
                    // will now be 0, 1, 2, 3
                    if (!this._subscriptMappings.ContainsKey(indexPathEntry.Index))
                    {
                        // The next number is the current count, so mapped numbers rise from 0 with
                        // no gaps: 0, 4, 5, 8 become 0, 1, 2, 3.
                        this._subscriptMappings.Add(indexPathEntry.Index, this._subscriptMappings.Count);
                    }
                }
            }

            // we need to go backwards, because it's easier to create a wrapper object that gets filled incrementally
            // than to "prepend" elements to an existing object that we have a reference to
            for (int pathIndex = pathCount - 1; pathIndex >= startIndexInPath; --pathIndex)
            {
                switch (path[pathIndex])
                {
                    case IndexPathEntry indexPathEntry:
                        {
                            // Always present, because the forward loop above has just added every
                            // index in this path.
                            int mappedIndex = this._subscriptMappings[indexPathEntry.Index];

                            var wrapperArray = new JArray();
                            // A mapped index above 0 fills the earlier slots of the new array with
                            // nulls.
                            this.InsertIntoArray(wrapperArray, mappedIndex, result);

                            result = wrapperArray;
                        }

                        break;

                    case KeyPathEntry keyPathEntry:
                        var wrapperObject = new JObject();
                        wrapperObject.Add(keyPathEntry.Key, result);

                        result = wrapperObject;
                        break;
                }
            }

            return result;
        }

        private void AddNodeToHierarchy(JToken root, JToken tokenForNode, List<IPathEntry> path)
        {
            JToken current = root;
            for (int pathIndex = 0; pathIndex < path.Count; ++pathIndex)
            {
                // Walks down the existing tree. At the first step that is missing, the rest of the
                // path is built in one go and the walk stops.
                switch (path[pathIndex])
                {
                    case IndexPathEntry indexPathEntry:
                        {
                            // The cast throws if the tree has an object where this path has a
                            // list, or a leaf here.
                            var arrayToken = (JArray)current;
                            int mappedIndex = this.GetMappedIndex(indexPathEntry.Index);

                            // A null slot, or a leaf with no value, is overwritten instead of
                            // being walked into.
                            if (arrayToken.Count > mappedIndex && !this.IsDummyNode(arrayToken[mappedIndex]))
                            {
                                current = arrayToken[mappedIndex];
                            }
                            else
                            {
                                // The rest of the path is built here, so the walk stops.
                                this.InsertIntoArray(arrayToken, mappedIndex, this.GetFakeObjectHierarchyRepresentingNode(tokenForNode, path, pathIndex + 1));
                                return;
                            }
                        }

                        break;
                    case KeyPathEntry keyPathEntry:
                        var objectToken = (JObject)current;
                        // On success current moves down to the child under this key.
                        if (objectToken.TryGetValue(keyPathEntry.Key, out current) == false)
                        {
                            objectToken.Add(keyPathEntry.Key, this.GetFakeObjectHierarchyRepresentingNode(tokenForNode, path, pathIndex + 1));
                            return;
                        }

                        break;
                }
            }
        }

        private int GetMappedIndex(int actualIndex)
        {
            if (this._subscriptMappings.TryGetValue(actualIndex, out var mappedIndex))
            {
                return mappedIndex;
            }
            
            // If we encounter a new array index
            mappedIndex = this._subscriptMappings.Count;
            // Same numbering rule as in GetFakeObjectHierarchyRepresentingNode, which shares this
            // dictionary.
            this._subscriptMappings.Add(actualIndex, mappedIndex);
            
            return mappedIndex;
        }
        
        /// <summary>Safely inserts the node at the specified index in the array, as even if the index is beyond the array, the node will be added</summary>
        private void InsertIntoArray(JArray array, int index, JToken element)
        {
            if (array.Count <= index)
            {
                // For an array of 1 and index 3, nulls go into slots 1 and 2 and the element goes
                // into slot 3.
                for (int i = array.Count; i < index; ++i)
                {
                    array.Add(null); // Prefill the array with null until we get to the index we need and insert there
                }

                array.Add(element);
            }
            else
            {
                // An index inside the array replaces what is there and never shifts later items.
                array[index] = element;
            }
        }

        /// <summary>A missing node, or a value token whose value is not set, is treated as a dummy node.</summary>
        private bool IsDummyNode(JToken node)
        {
            if (node != null)
            {
                // Only a value whose content reads as a null string counts as a dummy. Objects and
                // arrays never do.
                return node is JValue jToken && jToken.Value<string>() == null;
            }

            return true;
        }
    }
}
