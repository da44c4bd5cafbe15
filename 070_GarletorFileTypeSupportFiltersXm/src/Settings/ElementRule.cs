using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Settings
{
	/// <summary>
	/// What the settings generator learnt about an element of the sample document: whether it
	/// stands within text, and whether it holds text itself.
	/// </summary>
	public class ElementRule
	{
		public ElementRule(ElementNode element, ElementRule parent)
		{
			Element = element;
			Parent = parent;
		}

		public ElementNode Element { get; }

		public ElementRule Parent { get; }

		public bool HasText { get; set; }

		public bool IsInline { get; set; }
	}
}
