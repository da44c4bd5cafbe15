/*
 * Note container whose raw XML text is kept outside the object: reading stores the current tag's
 * text in the owning story's NodePartTable under UniqueId, and writing looks that text up again
 * and emits it, then the children and a closing Note tag.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
	public class CNote : AItemContainer
	{
		public CNote(StringDeduplicator deduplicator) : base(deduplicator) { }

		public override string GetContextInfo() { return "garletor:note"; }

		public override void Accept(IVisitor visitor) { visitor.VisitNote(this); }

		public override void SetAttribute(XPathNavigator curNav)
		{
			var value = XPathProcessor.GetCurrentTagText(curNav);
			var cstory = GetStory(this);
			cstory.NodePartTable.Add(UniqueId, value);
		}

		public override IDictionary<string, string> GetPropertiesAttributes()
		{
			var tempDict = base.GetPropertiesAttributes();
			tempDict.Add("id", Id);
			return tempDict;
		}

		public override void GetXML(IVisitable resource, StreamWriter writer)
		{
			// Without a UniqueId or a stored entry for it, nothing is written, not even the
			// children.
			if (string.IsNullOrEmpty(UniqueId)) return;
			var cstory = GetStory(this);
			if (cstory.NodePartTable == null || !cstory.NodePartTable.ContainsKey(UniqueId)) return;
			writer.Write(cstory.NodePartTable[UniqueId]);

			// When there are no items, output stops right after the stored text.
			if (GetItems() == null) return;
			GetChildXML(resource, writer);
			writer.Write("</Note>");
		}
	}
}
