/*
 * Stores and reads a paragraph unit's node type and its start and end location as string metadata
 * on the first context of its properties. Each setter writes the format its getter parses:
 * location as four comma-separated integers, type as the enum member name. Every method reaches
 * that context through DefaultContext, which throws when no context exists.
 */
namespace Garletor.FileTypeSupport.Filters.Yaml.Common
{
    using System;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.NativeApi;

    internal static class ParagraphUnitExtensions
    {
        public static void SetLocationMetadata(this IParagraphUnit paragraphUnit, Location start, Location end)
        {
            // For start (3,5) and end (4,0) this stores "3,5,4,0".
            paragraphUnit.DefaultContext().SetMetaData(Constants.LocationMetadataKey, $"{start.Line},{start.Column},{end.Line},{end.Column}");
        }
        
        public static void GetLocationFromMetadata(this IParagraphUnit paragraphUnit, out Location start, out Location end)
        {
            string metadata = paragraphUnit.DefaultContext().GetMetaData(Constants.LocationMetadataKey);
            // Parts come back in write order: start line, start column, end line, end column;
            // int.Parse throws on a non-numeric part.
            string[] parts = metadata.Split(new[] { ',' });

            start = new Location(int.Parse(parts[0]), int.Parse(parts[1]));
            end = new Location(int.Parse(parts[2]), int.Parse(parts[3]));
        }

        public static void SetNodeTypeMetadata(this IParagraphUnit paragraphUnit, NodeType nodeType)
        {
            // "G" writes the member name, such as "Literal", which Enum.Parse in the getter turns
            // back into the value.
            paragraphUnit.DefaultContext().SetMetaData(Constants.NodeTypeMetadataKey, nodeType.ToString("G"));
        }

        public static NodeType GetNodeTypeFromMetadata(this IParagraphUnit paragraphUnit)
        {
            string typeString = paragraphUnit.DefaultContext().GetMetaData(Constants.NodeTypeMetadataKey);
            return (NodeType)Enum.Parse(typeof(NodeType), typeString);
        }

        public static IContextInfo DefaultContext(this IParagraphUnit paragraphUnit)
        {
            IParagraphUnitProperties properties = paragraphUnit.Properties;
            if (properties.Contexts == null)
            {
                throw new InvalidOperationException("No Contexts on paragraph!");
            }

            if (properties.Contexts.Contexts == null || properties.Contexts.Contexts.Count == 0)
            {
                throw new InvalidOperationException("No ContextInfo in the Context of paragraph!");
            }

            // Only the first context is read or written, so both setters and getters share it.
            return properties.Contexts.Contexts[0];
        }
        
    }
}
