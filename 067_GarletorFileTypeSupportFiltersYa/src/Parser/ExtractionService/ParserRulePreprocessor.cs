using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser;

namespace Garletor.FileTypeSupport.Filters.Yaml.Parser.ExtractionService
{
    internal static class ParserRulePreprocessor
    {
        /// <summary>
        /// Processes paths in Parser Rules into the format needed for the Newtonsoft Json Path evaluator
        /// Also specifies which paths should include array indexes and their mapped indexes in the JSON hierarchy
        /// </summary>
        /// <param name="rules">The original list of ParserRules to be used for extraction</param>
        /// <param name="preprocessedParserRules">Returns a list of cloned ParserRules where paths have been processed
        /// such that we replaced specific array indexes with ones matching our hierarchy (usually smaller list of
        /// indexes)</param>
        /// <param name="parserRuleSubscriptMappings">Maps array index(es) specified in each ParserRule to the indexes
        /// used in our fake hierarchy that allows us to get specific Yaml nodes we need</param>
        /// <param name="sidKeysInParserRules">A Yaml node listed in a ParserRule can show up under a SID key with a
        /// specific value, and those specific key/value pairs are stored in case we need to output them</param>
        public static void PreprocessParserRules(List<ParserRule> rules, out List<ParserRule> preprocessedParserRules,
            out Dictionary<int, int> parserRuleSubscriptMappings, out HashSet<string> sidKeysInParserRules)
        {
            preprocessedParserRules = new List<ParserRule>();
            // Shared by all rules, so the same original index maps to the same new index in every
            // path.
            parserRuleSubscriptMappings = new Dictionary<int, int>();
            
            // The extraction service keeps each SidKeyName value with the mapping that holds it, so a set of
            // sidKeyNames is sufficient to know which key/value pairs need to be stored
            sidKeysInParserRules = new HashSet<string>();
            
            foreach (var rule in rules)
            {
                // We can't change the original ParserRules, so make a copy to return. Numbered arrays in the path
                // will need to be replaced with our own because we're unable to replicate the structure of the original
                // Yaml exactly. Instead of representing "rows" separate from each other in a list, we ignore indices
                // that were not needed to be replaced, and our 1st row may show up replaced with index 0, but then our
                // 2nd row may show up at index 3 (if that's not what was specified in the ParserRule)
                var newRule = (ParserRule) rule.Clone();

                // We need to replace any subscript indexes in the path since in our fake hierarchy, we've ignored any
                // array indices not specified in the paths
                newRule.Path = ReplaceSubscriptsWithSmallerOnesInPath(rule.Path, parserRuleSubscriptMappings);
                
                preprocessedParserRules.Add(newRule);
                if (!string.IsNullOrEmpty(newRule.SidSiblingName))
                {
                    sidKeysInParserRules.Add(newRule.SidSiblingName);
                }
            }
        }
        
        /// <summary>
        /// Preprocess the paths for Newtonsoft Json selectTokens. Meant for array indexes. If an array index is found,
        /// it saves the number, and updates it throughout to maintain consistency. We do not save numbers that are
        /// already replaced or were already the minimum array index needed to get to a node.
        /// For example, the Fake Hierarchy looks like this (assuming the namespace and options for serialization)
        /// {
        ///   "$type": "Garletor.FileTypeSupport.Filters.Yaml.Displayfilters.JTokenAndNodePair`2[[Object, mscorlib],[Newtonsoft.Json.Linq.JArray, Newtonsoft.Json]], Yaml",
        ///   "firstNode": [
        /// {},
        ///     {},
        ///     { "firstNode": [] }
        ///   ]
        /// }
        ///
        /// Actual yaml could be something like
        ///
        /// node1:
        ///   node2:
        ///     - {}
        ///     - {}
        ///     - {}
        ///     - node3:
        ///         - {}
        ///         - {}
        ///         - node4
        ///
        /// We pretend we are not extracting any nodes under the 3rd and first index of node2, so our fake hierarchy
        /// skips those and only preserves the 2nd index. Paths would normally look like this assuming the only nodes
        /// being extracted are node4: "$.firstNode[0].firstNode[2].firstNode[2].*" but our hierarchy isn't the same,
        /// so we replace, and our paths now look more like ""$.firstNode[0].firstNode[2].firstNode[0].*" so we handle mismatched hierarchies.
        ///
        /// Newtonsoft also requires array subscript indexes to be within the max size of integer values, so we must
        /// replace those numbers, or Newtonsoft will throw the following error: Invalid array access: *very long
        /// number*] and the SelectTokens call will fail.
        /// </summary>
        /// <param name="inputPath">Path found in an element of ParserRule.Path</param>
        /// <param name="mappingsMade">Dictionary containing current mappings for array indices
        ///   <code>
        ///     Key = original array index specified in a ParserRule path
        ///     Value = new array index (index with the same value may be in a separate path).     
        ///   </code></param>
        /// <returns>New string array containing the new path. Input parameters mappingsMade is edited to reflect any
        /// mappings added.</returns>
        private static string ReplaceSubscriptsWithSmallerOnesInPath(string inputPath, Dictionary<int, int> mappingsMade)
        {
            var output = new StringBuilder();

            var endIndex = 0;
            foreach (Match subscript in ArraySubscriptRegex.Matches(inputPath))
            {
                // A subscript too large for int fails to parse here, is skipped and stays
                // unchanged in the output path.
                if (!int.TryParse(subscript.Groups[1].Value, out var oldIndex))
                {
                    continue;
                }

                if (subscript.Index > endIndex)
                {
                    // Copies the text between the previous subscript and this one without changing
                    // it.
                    output.Append(inputPath, endIndex,subscript.Index - endIndex);
                }

                if (mappingsMade.TryGetValue(oldIndex, out var newIndex))
                {
                    output.Append($"[{newIndex}]");
                }
                else
                {
                    // New mappings are created based on current number of mappings
                    output.Append($"[{mappingsMade.Count}]");
                    mappingsMade.Add(oldIndex, mappingsMade.Count);  
                }
                
                endIndex = subscript.Index + subscript.Length;
               
            }

            // Copies whatever follows the last subscript, or the whole path when there are no
            // subscripts.
            if (endIndex < inputPath.Length)
            {
                output.Append(inputPath, endIndex, inputPath.Length - endIndex);
            }
            
            return output.ToString();
        }
        
        private static readonly Regex ArraySubscriptRegex = new Regex(@"\[(\d+)\]");
    }
}
