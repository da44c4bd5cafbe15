/*
 * Keeps the xml:space and formatting state that each group passes on to its contents. On a group
 * start element, HandleNode pushes the enclosing preserve flag onto a stack and sets the current
 * flag if the enclosing group or this one preserves whitespace. It also pushes the formatting read
 * from the group's css-style attribute onto the builder's inherited-formatting stack. On the end
 * element it pops both stacks, so each start must be matched by an end. HandleNode does not check
 * the element name; CanConsume does, and the match ignores case.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
	internal class GroupElementConsumerBase
	{
		protected readonly ParserProcessingContext Context;
		protected readonly MarkupBuilder Builder;

		public GroupElementConsumerBase (ParserProcessingContext context, MarkupBuilder builder)
		{
			Context = context;
			Builder = builder;
		}

		protected virtual void HandleNode (XmlNodeParsed message)
		{
			if (message.NodeType == XmlNodeType.Element)
			{
				// Each group start records the enclosing value and each group end restores it, so
				// the outer group's xml:space setting still applies after a nested group closes.
				var enclosingXmlSpacePreserve = Context.XmlSpacePreserveExistsInGroupElement;
				Context.XmlSpacePreserveInEnclosingGroups.Push(enclosingXmlSpacePreserve);
				Context.XmlSpacePreserveExistsInGroupElement = enclosingXmlSpacePreserve || new XmlSpacePreserveAttributeFinder().FindIn(message);
				
				var cssStyleValue = new AttributeFinder(message).Value("css-style");
				// A group without css-style pushes an empty list, so the end element's pop still
				// removes this group's entry and not its parent's.
				IEnumerable<IFormattingItem> cssFormatting = cssStyleValue == null ? new List<IFormattingItem>() : new XliffFormattingConverter().ConvertFromCss(cssStyleValue);

				Builder.ContainersContext.XliffInheritedFormatting.Push(cssFormatting);
			}
			else if (message.NodeType == XmlNodeType.EndElement)
			{
				// If no enclosing value was recorded, the flag becomes false and nothing is
				// popped.
				Context.XmlSpacePreserveExistsInGroupElement = Context.XmlSpacePreserveInEnclosingGroups.Count > 0 && Context.XmlSpacePreserveInEnclosingGroups.Pop();
				Builder.ContainersContext.XliffInheritedFormatting.Pop();
			}
		}

		protected bool CanConsume (XmlNodeParsed message)
		{
			return message.Name.Equals("group", StringComparison.OrdinalIgnoreCase);
		}
	}
}
