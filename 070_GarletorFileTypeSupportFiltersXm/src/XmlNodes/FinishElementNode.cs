namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// Marks the end of the start tag (after its attributes) of an element that has content; it
	/// has the id of its element.
	/// </summary>
	public class FinishElementNode : XmlNode
	{
		public FinishElementNode(INodeIdentifier id, XmlNodeType type, string name) : base(id, type)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
