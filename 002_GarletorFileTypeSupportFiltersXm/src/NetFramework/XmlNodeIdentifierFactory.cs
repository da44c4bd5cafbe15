/*
 * Builds node identifiers from a line and position, or parses them back from "line:position"
 * metadata values.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.NetFramework
{
	public class XmlNodeIdentifierFactory : INodeIdentifierFactory
	{
		public INodeIdentifier FromMetadataValue(string metaValue)
		{
			var parts = (metaValue ?? string.Empty).Split(':');
			if (parts.Length != 2
				|| !int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out var lineNumber)
				|| !int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out var linePosition))
			{
				throw new FormatException("Not a node identifier: " + metaValue);
			}
			return new XmlNodeIdentifier(lineNumber, linePosition);
		}

		public INodeIdentifier Create(int lineNumber, int linePosition)
		{
			return new XmlNodeIdentifier(lineNumber, linePosition);
		}
	}
}
