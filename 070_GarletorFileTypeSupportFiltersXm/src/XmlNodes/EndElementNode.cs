namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// The end tag of an element.
	/// </summary>
	public class EndElementNode : XmlNode
	{
		public EndElementNode(INodeIdentifier id, string name) : base(id, XmlNodeType.EndElement)
		{
			Name = name;
		}

		public string Name { get; }

		public override string ToString()
		{
			return "</" + Name + ">";
		}
	}
}
