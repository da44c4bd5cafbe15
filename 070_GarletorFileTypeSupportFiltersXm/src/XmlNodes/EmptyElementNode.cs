namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// Marks the end of an element that closes itself; it has the id of its element.
	/// </summary>
	public class EmptyElementNode : XmlNode
	{
		public EmptyElementNode(INodeIdentifier id, XmlNodeType type, string name) : base(id, type)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
