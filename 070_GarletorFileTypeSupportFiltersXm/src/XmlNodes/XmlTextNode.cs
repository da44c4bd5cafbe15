namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// A node that holds text as its value.
	/// </summary>
	public abstract class XmlTextNode : XmlNode
	{
		protected XmlTextNode(INodeIdentifier id, string value) : this(id, XmlNodeType.Text, value)
		{
		}

		protected XmlTextNode(INodeIdentifier id, XmlNodeType type, string value) : base(id, type)
		{
			Value = value;
		}

		public string Value { get; }
	}
}
