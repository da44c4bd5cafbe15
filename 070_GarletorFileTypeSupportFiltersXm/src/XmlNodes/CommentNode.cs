namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// A comment; Text is what stands between &lt;!-- and --&gt;.
	/// </summary>
	public class CommentNode : XmlNode
	{
		public CommentNode(INodeIdentifier id, string text) : base(id, XmlNodeType.Comment)
		{
			Text = text;
		}

		public string Text { get; }

		public override string ToString()
		{
			return "<!--" + Text + "-->";
		}
	}
}
