using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser;

namespace Garletor.FileTypeSupport.Filters.Yaml.Parser.ExtractionService
{
    internal class RuleBasedExtractionService : IExtractionService
    {
        private readonly YamlFileParser _yamlFileParser;
        private readonly ParagraphUnitPublisher _paragraphUnitPublisher;
        private readonly Action<string> _addFileLevelComment;
        
        // ParserRules are preprocessed in a manner such that we have arrays matching a fake hierarchy that'll allow us
        // use the JSON Path filter query language.
        // We can select tokens in this way to more easily look up tokens we need/decide whether they should be
        // extracted, but we can no longer rely on this for parsing the information.
        private readonly List<ParserRule> _preprocessedParserRules;

        private readonly Dictionary<int, int> _parserRuleSubscriptMappings;
        
        // SIDs aren't specified separately from sibling keys like OtxmlParentTag and OtxmlParentParentTag in xliff, so
        // keep track of the sibling keys that need to be included when outputting an xliff
        private readonly HashSet<string> _sidKeysInParserRules;

        /// <summary>
        /// Values buffered until the outermost open mapping closes, so each rule is evaluated
        /// against a whole top-level block at once.
        /// </summary>
        private readonly List<ParsedNode> _collectedNodes;

        /// <summary>
        /// Mapping nesting depth. At 0 a value is outside any mapping and is processed alone right
        /// away.
        /// </summary>
        private int _numberOfNestedOpenCollections;

        public RuleBasedExtractionService(YamlFileParser yamlFileParser, 
            ParagraphUnitPublisher paragraphUnitPublisher, 
            Action<string> addFileLevelComment,
            List<ParserRule> parserRules)
        {
            _yamlFileParser = yamlFileParser;
            _paragraphUnitPublisher = paragraphUnitPublisher;
            _addFileLevelComment = addFileLevelComment;

            _collectedNodes = new List<ParsedNode>();
            _numberOfNestedOpenCollections = 0;

            ParserRulePreprocessor.PreprocessParserRules(parserRules, out _preprocessedParserRules,
                out _parserRuleSubscriptMappings, out _sidKeysInParserRules);
        }

        public void ExtractAll()
        {
            while (true)
            {
                var parsedNode = _yamlFileParser.Parse();
                if (parsedNode == null)
                {
                    break;
                }
                
                switch (parsedNode.Type)
                {
                    case Common.NodeType.Plain:
                    case Common.NodeType.SingleQuoted:
                    case Common.NodeType.DoubleQuoted:
                    case Common.NodeType.Literal:
                    case Common.NodeType.Folded:
                        _collectedNodes.Add(parsedNode);
                        if (_numberOfNestedOpenCollections == 0)
                        {
                            ProcessCollectedNodes();
                        }
                        break;
                    case Common.NodeType.MappingStart:
                        // The buffer is flushed only outside any mapping, so each batch holds a whole
                        // top-level block and indexes are rebuilt for each batch.
                        if (_numberOfNestedOpenCollections == 0)
                        {
                            ProcessCollectedNodes();
                        }
                        _numberOfNestedOpenCollections++;
                        break;
                    case Common.NodeType.MappingEnd:
                        _numberOfNestedOpenCollections--;
                        if (_numberOfNestedOpenCollections <= 0)
                        {
                            ProcessCollectedNodes();
                        }
                        break;
                    case Common.NodeType.FileLevelComments:
                        foreach (var comment in parsedNode.AttachedComments)
                        {
                            _addFileLevelComment(comment);
                        }
                        break;
                }
            }

            // Flushes values left over when the input ends without closing every mapping.
            ProcessCollectedNodes();
            _numberOfNestedOpenCollections = 0;
        }

        private void ProcessCollectedNodes()
        {
            if (_collectedNodes.Count == 0) 
            {
                return;
            }

            // Check which nodes match those listed in the preprocessed ParserRules
            var availableSiblingParentTagMappings = GetAvailableKeyValueMappingsForSid();
            var fakeHierarchyBuilder = new JTokenHierarchyBuilder(_collectedNodes, _parserRuleSubscriptMappings);
            var fakeHierarchy = fakeHierarchyBuilder.Build();
            var parserRulesMatchesForNodes = GetParserRuleMatchesForNodes(fakeHierarchy);

            // Publishes in document order, not in the order the rules matched.
            foreach (var kvp in parserRulesMatchesForNodes.OrderBy(p => p.Key))
            {
                var nodeIndex = kvp.Key;
                var parserRule = kvp.Value;
                
                string sidPluralizedValue = null;
                var node = _collectedNodes[nodeIndex];
                if (parserRule.SidSiblingName != null)
                {
                    // Takes the sibling key of the nearest mapping above the node, starting with the node's own
                    // mapping. If no such mapping in this batch holds the key, the value stays null.
                    for (var depth = node.Path.Count - 1; depth >= 0 && sidPluralizedValue == null; depth--)
                    {
                        var siblingPath = node.Path.Take(depth).Append(new KeyPathEntry(parserRule.SidSiblingName)).ToList();
                        var siblingNode = new ParsedNode(node.Type, siblingPath, null, default, default, 0, false);
                        availableSiblingParentTagMappings.TryGetValue(siblingNode.GetPathString(), out sidPluralizedValue);
                    }
                }
                _paragraphUnitPublisher.PublishForNode(node, parserRule, sidPluralizedValue);
            }
            
            // Node indexes are positions in this list, so it must be cleared only after every
            // match has been published.
            _collectedNodes.Clear();
        }
        
        private Dictionary<int, ParserRule> GetParserRuleMatchesForNodes(JToken fakeHierarcy)
        {
            var parserRulesMatchedForNode = new Dictionary<int, ParserRule>();
            foreach (var rule in _preprocessedParserRules)
            {
                var match = fakeHierarcy.SelectTokens(rule.Path);
                var matchedNodeIndices = GetAllMatchedNodeIndices(match);
   
                foreach (var nodeIndex in matchedNodeIndices)
                {
                    // Ignores paths that matched and are not the first ParserRule to match a certain node, like
                    // if the paths "node1.*" and "node1.key1", key1 matches the first rule - node1.* - and when
                    // iterating, node1.key1 won't override this setting in the dictionary.
                    if (!parserRulesMatchedForNode.ContainsKey(nodeIndex))
                    {
                        parserRulesMatchedForNode.Add(nodeIndex, rule);
                    }
                }
            }
            return parserRulesMatchedForNode;
        }

        /// <summary>
        /// The output of the selectTokens method is an array containing sub-arrays containing objects - or if the
        /// path matched only one node, then the output is just an array containing the node. We need to extract nodes
        /// from all depths, so let's just store all nodes found in a list.
        /// </summary>
        /// <param name="match">Result of JToken.selectTokens with Json Path given from the PreprocessedParserRules
        /// with a fake hierarchy as the JToken used to call SelectTokens</param>
        /// <returns>An IEnumerable containing indices for any objects successfully extracted which can be used to get
        /// that node from memory
        /// This method is more succinct than recreating a list with linq extensions like SelectMany, but still maintains
        /// the order of which nodes were matched.
        /// </returns>
        private IEnumerable<int> GetAllMatchedNodeIndices(IEnumerable<JToken> match)
        {
            foreach (var token in match)
            {
                if (token is JArray jArray)
                {
                    foreach (var nodeIndex in GetAllMatchedNodeIndices(jArray))
                    {
                        yield return nodeIndex;
                    }
                }
                else if (token is JValueWithNodeIndex jValueWithNodeIndex)
                {
                    yield return jValueWithNodeIndex.Index;
                }
            }
        }
        
        private Dictionary<string, string> GetAvailableKeyValueMappingsForSid()
        {
            // If a node appears under a key where we're pluralizing values for that key, this method returns a
            // dictionary mapping the path of that key, like "$.items[0].id", to its value, so each value stays with the
            // mapping that holds it. Not all of the SIDSiblingName settings need to exist, just the ones that can be
            // reached from our ParserRules.
            var siblingParentTagValuesForSID = new Dictionary<string, string>();

            if (_sidKeysInParserRules.Count == 0)
            {
                return siblingParentTagValuesForSID;
            }
            
            foreach (var node in _collectedNodes)
            {
                var lastPathEntry = node.Path.LastOrDefault();
                var key = (lastPathEntry as KeyPathEntry)?.Key;

                if (key == null || !_sidKeysInParserRules.Contains(key))
                {
                    continue;
                }    
    
                siblingParentTagValuesForSID.Add(node.GetPathString(), node.Value);
            }
            return siblingParentTagValuesForSID;
        }
    }
}
