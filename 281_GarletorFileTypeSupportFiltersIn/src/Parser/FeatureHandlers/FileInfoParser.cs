/*
 * Pulls document metadata out of an XMP packet embedded in tag content and writes it out as a
 * metadata structure block. The constructor picks the node table by extract mode and names each
 * node after its key. ExtractFileInfoContent parses the packet and CollectNodes walks it, filling
 * the matching nodes. OutputNodes then emits only the nodes that received a value. IsFileInfoFound
 * reports whether the last extraction matched any node.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.Settings;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers
{
	internal sealed class FileInfoParser
	{
		private readonly Dictionary<string, FileInfoNodeBase> nodes;
		private UserSettings settings;

		public FileInfoParser(UserSettings settings)
		{
			this.settings = settings;
			this.nodes = settings.FileInformationExtractMode == FileInfoExtractMode.DescriptionOnly
				? FileInfoXMLNode.GetDescriptionNodes()
				: FileInfoXMLNode.GetAllNodes();

			foreach (var nodeKey in nodes)
			{
				// Each node learns the XML element name it corresponds to, taken from its
				// dictionary key.
				nodeKey.Value.NodeName = nodeKey.Key;
			}
		}

		public bool IsFileInfoFound
		{
			get;
			private set; 
		}

		public void ExtractFileInfoContent(string tagContent)
		{
			tagContent = StringHelper.GetCDataValue(tagContent);
			// The flag is reset so that a previous call's result does not carry over.
			IsFileInfoFound = false;

			if (!string.IsNullOrEmpty(tagContent) && tagContent.StartsWith("<?xpacket", StringComparison.Ordinal))
			{
				// Paragraph separators (U+2029) become plain spaces before the text is loaded.
				tagContent = tagContent.Replace('\u2029', ' ');
				try
				{
					var document = new XmlDocument();
					// A null resolver keeps the load from fetching external DTDs or entities.
					document.XmlResolver = null;
					document.LoadXml(tagContent);
					CollectNodes(document);
				}
				catch
				{
					// Parse errors are swallowed. Nodes filled before the failure keep their
					// values, and IsFileInfoFound may already be true.
					return;
				}
			}
		}

		public void OutputNodes(IInxParser parser)
		{
			IStructureTagProperties openTag = parser.PropertiesFactory.CreateStructureTagProperties("<metadata");
			parser.Output.StructureTag(openTag);

			foreach (var nodeKey in nodes)
			{
				if (nodeKey.Value.HasValue())
				{
					nodeKey.Value.Output(parser);
				}
			}

			IStructureTagProperties closingTag = parser.PropertiesFactory.CreateStructureTagProperties("</metadata>");
			parser.Output.StructureTag(closingTag);
		}

		private void CollectNodes(XmlNode node)
		{
			foreach (XmlNode childNode in node.ChildNodes)
			{
				// Matching is by element Name, prefix included, at any depth. A matched element is
				// not searched further; only unmatched elements with children are descended into.
				if (nodes.TryGetValue(childNode.Name, out FileInfoNodeBase fileNodeValue))
				{
					IsFileInfoFound = true;
					fileNodeValue.ExtractValue(childNode, settings.ExtractDiscretionaryLineBreaks);
				}
				else if (childNode.HasChildNodes)
				{
					CollectNodes(childNode);
				}
			}
		}
	}
}
