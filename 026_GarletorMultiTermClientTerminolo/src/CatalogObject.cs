/*
 * Holds one catalog entry read from XML. FromXmlNode copies the node's attributes and inner text
 * into a new instance and tags it with the object type the caller passes in.
 */
namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    class CatalogObject
    {
        public int Id { get; set; }
        public bool ReadWritePermission { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string OwnerName { get; set; }
        public bool IsSystemObject { get; set; }
        public DatabaseVersion Version { get; set; }
        public string XMLDescription { get; set; }
        public long OwnerID { get; set; }
        public ObjectType ObjectType { get; set; }
        public OwnerType OwnerType { get; set; }

        /// <summary>
        /// Every attribute read here must exist, because a missing one makes the indexer return
        /// null and the Value access throw. RW and IsSystemObject become true only for the exact
        /// text "1". XMLDescription, OwnerID and OwnerType keep their default values.
        /// </summary>
        internal static CatalogObject FromXmlNode(System.Xml.XmlNode node, ObjectType catalogObjectType)
        {
            return new CatalogObject
            {
                Id = int.Parse(node.Attributes["ObjID"].Value),
                Name = node.InnerText,
                ReadWritePermission = node.Attributes["RW"].Value == "1",
                Description = node.Attributes["descr"].Value,
                OwnerName = node.Attributes["owner"].Value,
                IsSystemObject = node.Attributes["IsSystemObject"].Value == "1",
                Version = (DatabaseVersion)long.Parse(node.Attributes["version"].Value),
                ObjectType = catalogObjectType
            };
        }
    }
}
