/*
 * Holds one scalar read from a YAML document: its style, path from the root, text, start and end
 * locations and end offset. The path is a list of key and index steps, which GetPathString renders
 * as a "$"-rooted dotted string. GetTypeFromScalar maps a YamlDotNet scalar style to the filter's
 * node type.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Garletor.FileTypeSupport.Filters.Yaml.Common;
using YamlDotNet.Core;
using YamlDotNet.Core.Tokens;

namespace Garletor.FileTypeSupport.Filters.Yaml.Parser
{
    /// <summary>
    /// One mapping-key step in a node path; a null or empty key is rendered as COMPOSITE_KEY.
    /// </summary>
    [DebuggerDisplay("KeyPathEntry, Key = {" + nameof(Key) + "}")]
    internal class KeyPathEntry : IPathEntry
    {
        public string Key { get; }

        public KeyPathEntry(string key)
        {
            Key = key;
        }
    }
    
    /// <summary>
    /// One sequence-position step in a node path, rendered as [Index].
    /// </summary>
    [DebuggerDisplay("IndexPathEntry, Index = {" + nameof(Index) + "}")]
    internal class  IndexPathEntry : IPathEntry
    {
        public int Index { get; }

        public IndexPathEntry(int index)
        {
            Index = index;
        }
    }

    internal class ParsedNode
    {
        public NodeType Type { get; }
        public List<IPathEntry> Path { get; }
        public string Value { get; }
        public Location StartLocation { get; }
        public Location EndLocation { get; }
        public int EndPositionInFile { get; }
        public bool HasExplicitStringTag { get; }

        /// <summary>
        /// Set after construction; null means no comments, and ParagraphUnitPublisher then adds
        /// none.
        /// </summary>
        public List<string> AttachedComments { get; set; }

        public ParsedNode(NodeType type, List<IPathEntry> path, string value, Location startLocation, Location endLocation, int endPositionInFile, bool hasExplicitStringTag)
        {
            Type = type;
            Path = path;
            Value = value;
            StartLocation = startLocation;
            EndLocation = endLocation;
            EndPositionInFile = endPositionInFile;
            HasExplicitStringTag = hasExplicitStringTag;
        }

        /// <summary>
        /// Leaves Path and Value null, both locations default and the end offset 0, so
        /// GetPathString cannot be called on such a node.
        /// </summary>
        public ParsedNode(NodeType type) : this(type, null, null, default, default, 0, false)
        {
        }

        /// <summary>
        /// Starts from "$" and appends one part per step, so steps key "items", index 2, key "name"
        /// give "$.items[2].name". Null or empty keys, and any other IPathEntry type, become
        /// ".COMPOSITE_KEY".
        /// </summary>
        public string GetPathString()
        {
            var pathBuilder = new StringBuilder("$");

            foreach (IPathEntry entry in Path)
            {
                switch (entry)
                {
                    case IndexPathEntry indexPathEntry:
                        pathBuilder.Append($"[{indexPathEntry.Index}]");
                        break;
                    case KeyPathEntry keyPathEntry when !string.IsNullOrEmpty(keyPathEntry.Key):
                        pathBuilder.Append("."+ keyPathEntry.Key);
                        break;
                    default:
                        pathBuilder.Append(".COMPOSITE_KEY");
                        break;
                }
            }

            return pathBuilder.ToString();
        }

        public static NodeType GetTypeFromScalar(Scalar scalar)
        {
            switch (scalar.Style)
            {
                case ScalarStyle.SingleQuoted:
                    return NodeType.SingleQuoted;
                case ScalarStyle.DoubleQuoted:
                    return NodeType.DoubleQuoted;
                case ScalarStyle.Literal:
                    return NodeType.Literal;
                case ScalarStyle.Folded:
                    return NodeType.Folded;
                // Plain and every other style not listed above map to Plain.
                default:
                    return NodeType.Plain;
            }
        }
    }
}
