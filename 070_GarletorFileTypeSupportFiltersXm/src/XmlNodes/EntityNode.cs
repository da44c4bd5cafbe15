namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// This class represents a XML node knows as an entity.
	/// </summary>
	public class EntityNode : XmlNode
	{
		/// <summary>
		/// Passes the Entity node type to the base, which holds the identifier.
		/// </summary>
		public EntityNode(INodeIdentifier id) : base(id, XmlNodeType.Entity) { }		
	}
}
