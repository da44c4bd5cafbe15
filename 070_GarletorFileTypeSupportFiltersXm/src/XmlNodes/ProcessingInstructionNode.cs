namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// A processing instruction: its target name and the text after it.
	/// </summary>
	public class ProcessingInstructionNode : XmlNode
	{
		public ProcessingInstructionNode(INodeIdentifier id, string name, string text) : base(id, XmlNodeType.ProcessingInstruction)
		{
			Name = name;
			Text = text;
		}

		public string Name { get; }

		public string Text { get; }

		public override string ToString()
		{
			return string.IsNullOrEmpty(Text) ? "<?" + Name + "?>" : "<?" + Name + " " + Text + "?>";
		}
	}
}
