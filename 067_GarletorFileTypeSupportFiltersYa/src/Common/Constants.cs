/*
 * Holds the string keys shared by the filter: metadata keys stored on paragraph contexts, the node
 * context's type, display name and code, and a one-argument path template.
 */
namespace Garletor.FileTypeSupport.Filters.Yaml.Common
{
    internal static class Constants
    {
        public const string FileTypeId = "YAML v 1.0.0.0";
        public const string DependencyFileId = "Yaml.DependencyFileId";

        public const string LineBreakTypeMetadataKey = "LineBreakType";
        public const string HasUtf8BomMetadataKey = "HasUtf8Bom";

        public const string NodeTypeMetadataKey = "NodeType";
        public const string LocationMetadataKey = "NodeLocation";

        public const string NodeContextType = "Node";
        public const string NodeContextDisplayName = "Node";
        public const string NodeContextDisplayCode = "N";

        /// <summary>
        /// A composite format string, so string.Format puts the path in place of {0}.
        /// </summary>
        public const string PathTemplate = "Path: {0}";
    }
}
