/*
 * Holds an IDML footnote read from a story and writes it back as XML. SetAttribute stores the
 * Footnote element's opening tag in the parent story's NodePartTable under this item's UniqueId,
 * and keeps any enclosing CharacterStyleRange opening tag. GetXML later reads both to rebuild the
 * markup around the child items, so it writes nothing unless SetAttribute has already run for the
 * Footnote element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using XPathProcessor = Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common.XPathProcessor;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
	/// <summary>
	/// Container for IDML footnote objects
	/// </summary>
	/// 
	public class CFootnote : AItemContainer
	{
		public CFootnote(StringDeduplicator deduplicator)
			: base(deduplicator)
		{
			
		}

		public override string GetContextInfo()
		{
			return "garletor:footnote";
		}

		public override void Accept(IVisitor visitor)
		{
			visitor.VisitFootnote(this);
		}

		public override void SetAttribute(XPathNavigator curNav)
		{

			// "Footnote" is matched case-sensitively, while CharacterStyleRange below is matched
			// ignoring case.
			if (curNav.Name.Equals("Footnote", StringComparison.Ordinal))
			{
				CStory parent = GetStory(this);
				if (parent == null)
					return;
				string tagOpenText = XPathProcessor.GetCurrentTagText(curNav);
				// The tag is stored on the owning story rather than on this item; it is keyed by
				// UniqueId so GetXML can find it again.
				parent.NodePartTable.Add(UniqueId, tagOpenText);
			}
			else
			if (curNav.Name.Equals("CharacterStyleRange", StringComparison.OrdinalIgnoreCase))
			{
				// Kept so that GetXML can wrap the footnote in its character style range again.
				ParentNodeOpenTag = XPathProcessor.GetCurrentTagText(curNav);
			}
		}
		
		public override IDictionary<string, string> GetPropertiesAttributes()
		{
			IDictionary<string, string> atts = base.GetPropertiesAttributes();
			atts.Add("id", Id);
			if(ParentNodeOpenTag != null)
				atts.Add("ParentNodeOpenTag", ParentNodeOpenTag);
			return atts;
		}

		public override void GetXML(IVisitable resource, StreamWriter writer)
		{
			// Each early return below writes nothing at all, since no opening tag has been written
			// yet.
			if (string.IsNullOrEmpty(UniqueId))
				return;
			CStory parent = GetStory(this);
			if (parent == null || parent.NodePartTable == null)
				return;
			if (!parent.NodePartTable.ContainsKey(UniqueId))
				return;

			// The output mirrors the source nesting: CharacterStyleRange open, Footnote open,
			// children, then the closing tags in reverse order.
			if (!string.IsNullOrEmpty(ParentNodeOpenTag))
				writer.Write(ParentNodeOpenTag);
			writer.Write(parent.NodePartTable[UniqueId]);
			if (GetItems() == null)
				return;
			GetChildXML(resource, writer);
			writer.Write("</Footnote>");
			if (!string.IsNullOrEmpty(ParentNodeOpenTag))
				writer.Write("</CharacterStyleRange>");
		}
	}
}
