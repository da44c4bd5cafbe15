/*
 * Reads parsed nodes from the YAML parser one at a time until it returns null. Each content node
 * that passes the filter is published as a paragraph unit with no rule and no SID value, and
 * file-level comment lines go to the callback. The filter drops empty or whitespace values and
 * keeps anything explicitly tagged as a string. Otherwise it drops booleans, numbers and nulls
 * whose extraction is turned off in the parser settings.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Yaml.Common;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser;

namespace Garletor.FileTypeSupport.Filters.Yaml.Parser.ExtractionService
{
    internal class AllStringsExtractionService : IExtractionService
    {
        private readonly YamlFileParser _yamlFileParser;
        private readonly ParagraphUnitPublisher _paragraphUnitPublisher;
        private readonly Action<string> _addFileLevelComment;
        
        private readonly ParserSettings _parserSettings;

        /// <summary>
        /// Matches plain decimals with an optional sign and exponent, such as "-1.5e3", ".5" or
        /// "3.", but not "1e" or "e3", because an exponent needs digits.
        /// </summary>
        private static readonly Regex NumberRegex = new Regex(@"^[-+]?(\.[0-9]+|[0-9]+(\.[0-9]*)?)([eE][-+]?[0-9]+)?$");
        /// <summary>
        /// The "0o" and "0x" prefixes must be lowercase, so "0O17" or "0X1F" are not counted as
        /// numbers.
        /// </summary>
        private static readonly Regex OctalIntRegex = new Regex(@"^0o[0-7]+$");
        private static readonly Regex HexIntRegex = new Regex(@"^0x[0-9a-fA-F]+$");
        private static readonly Regex InfinityRegex = new Regex(@"^[+-]?\.(inf|Inf|INF)$");
        
        // Single dots, sexadecimals aren't supported (these aren't official Yaml) because they should be marked as
        // strings and excluded.
        private static readonly List<string> NanValues = new List<string>()
            { ".nan", ".NaN", ".NAN" };
        /// <summary>
        /// The list lookup is case-sensitive, so "tRUE" is not a boolean here and is still
        /// extracted.
        /// </summary>
        private static readonly List<string> BoolValues = new List<string>()
            { "true", "True", "TRUE", "false", "False", "FALSE" };
        private static readonly List<string> NullValues = new List<string>()
            { "null", "Null", "NULL", "~" };

        public AllStringsExtractionService(YamlFileParser yamlFileParser, 
            ParagraphUnitPublisher paragraphUnitPublisher, 
            Action<string> addFileLevelComment,
            ParserSettings parserSettings
            )
        {
            _yamlFileParser = yamlFileParser;
            _paragraphUnitPublisher = paragraphUnitPublisher;
            _addFileLevelComment = addFileLevelComment;

            _parserSettings = parserSettings;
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
                
                // ShouldExtract is evaluated only for content node types because of the
                // short-circuit, so mapping start and end nodes are never filtered or published.
                if (parsedNode.Type.IsContentNodeType() && ShouldExtract(parsedNode))
                {
                    _paragraphUnitPublisher.PublishForNode(parsedNode, rule: null, sidValue: null);
                }
                else if (parsedNode.Type == Common.NodeType.FileLevelComments)
                {
                    foreach (var comment in parsedNode.AttachedComments)
                    {
                        _addFileLevelComment(comment);
                    }
                }
            }
        }
        
        private bool ShouldExtract(ParsedNode node)
        {
            // This check runs before the tag check, so even a value tagged !!str is dropped when
            // it is empty or whitespace.
            if (string.IsNullOrWhiteSpace(node.Value))
            {
                return false;
            }

            if (node.HasExplicitStringTag)
            {
                // Always extract if tagged as a string explicitly
                return true;
            }

            // !!str overrides any other conditions, and then booleans, numbers and nulls are checked if their
            // extraction is disabled.
            if (!_parserSettings.ExtractBooleanValues && BoolValues.Contains(node.Value)
                || (!_parserSettings.ExtractNumericValues && IsNumber(node.Value)
                    || !_parserSettings.ExtractNullValues && NullValues.Contains(node.Value)))
            {
                // Set to not translatable if any conditions are met
                return false;
            }

            // Reached when no disabled category matches, for example "yes" or "0b101", which none
            // of the lists or patterns cover.
            return true;
        }

        private bool IsNumber(string value)
        {
            // Each test runs only if the earlier ones fail, so ".inf" fails NumberRegex (a dot
            // must be followed by digits) and then matches InfinityRegex.
            return NumberRegex.Match(value).Success
                   || OctalIntRegex.Match(value).Success
                   || HexIntRegex.Match(value).Success
                   || InfinityRegex.Match(value).Success
                   || NanValues.Contains(value);
        }
    }
}
