/*
 * Holds a list bullet or number's display text, rebuilt from the child elements of its XML node,
 * and flags whether that text is only the default.
 */
using System;
using System.Text;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
	public class CNumberBullet : AItemContainer
	{
		private string _DisplayText;

		public CNumberBullet(StringDeduplicator deduplicator) : base(deduplicator) { }

		public bool OnlyContainDefault { get; set; }

		public string DisplayText
		{
			get { return _DisplayText; }
			set
			{
				_DisplayText = value;
				// Recomputed on every assignment, so the flag cannot disagree with the text.
				OnlyContainDefault = CheckIfOnlyDefaulBulletNumber(_DisplayText);
			}
		}

		public override void Accept(IVisitor visitor) { visitor.VisitNumberBullet(this); }

		public override string GetTextContent() { return DisplayText; }

		public override void SetAttribute(XPathNavigator curNav)
		{
			var displayText = new StringBuilder();
			if (curNav.HasChildren)
			{
				// Leaves curNav on the last child; the caller's navigator is not moved back.
				curNav.MoveToFirstChild();
				do
				{
					// Text is joined in document order; for example, Content "A" followed by char
					// name="B" gives "AB", and other elements add nothing.
					if (curNav.Name.Equals("Content", StringComparison.OrdinalIgnoreCase))
						displayText.Append(curNav.Value);
					if (curNav.Name.Equals("char", StringComparison.OrdinalIgnoreCase))
						displayText.Append(curNav.GetAttribute("name", ""));
				} while (curNav.MoveToNext());
			}
			DisplayText = displayText.ToString();
		}

		public override string GetContextInfo() { return "NF"; }

		private static bool CheckIfOnlyDefaulBulletNumber(string BulletNumberText)
		{
			return string.IsNullOrEmpty(BulletNumberText) || string.Equals("^#.^t", BulletNumberText, StringComparison.Ordinal);
		}
	}
}
