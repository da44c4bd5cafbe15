/*
 * Tells whether a node type carries scalar text: the five quoting and block styles do, comments
 * and mapping markers do not.
 */
namespace Garletor.FileTypeSupport.Filters.Yaml.Common
{
    internal static class NodeTypeExtensions
    {
        public static bool IsContentNodeType(this NodeType nodeType) =>
            nodeType == NodeType.Plain
            || nodeType == NodeType.SingleQuoted
            || nodeType == NodeType.DoubleQuoted
            || nodeType == NodeType.Literal
            || nodeType == NodeType.Folded;
    }
}
