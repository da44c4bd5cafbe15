namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// A CDATA section; Value is its content.
	/// </summary>
	public class CdataNode : XmlTextNode
	{
		public CdataNode(INodeIdentifier id, string value) : base(id, XmlNodeType.CDATA, value)
		{
		}

		public override string ToString()
		{
			return "<![CDATA[" + Value + "]]>";
		}
	}
}
