/*
 * Names for reading and writing package relationship parts: the relationships namespace, the _rels
 * folder and .rels extension, element and attribute names, and the value that marks an external
 * target.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships
{
    internal static class RelationshipsConstants
    {
        public const string RelationshipsNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";

        public const string RelsFolderName = "_rels";
        public const string RelsExtension = ".rels";

        public const string RelationshipsTag = "Relationships";
        public const string RelationshipTag = "Relationship";

        public const string IdAttribute = "Id";
        public const string TypeAttribute = "Type";
        public const string TargetAttribute = "Target";
        public const string TargetModeAttribute = "TargetMode";
        public const string ExternalTargetModeAttributeValue = "External";

        public const string RelationshipHighestId = "RelationshipHighestId";

        public const string CurrentParsedFileTag = "HFILE";

        /// <summary>
        /// Prefixed form of the relationship id attribute; the next two constants split it into its
        /// prefix and its local name.
        /// </summary>
        public const string RelationshipId = "r:id";
        public const string RelationshipNamespaceId = "r";
        public const string RelationshipIdWithoutNamespace = "id";
    }
}
