/*
 * Reports whether a parsed XML node carries xml:space="preserve". Both name and value are compared
 * case-sensitively.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
	internal class XmlSpacePreserveAttributeFinder
	{
		public bool FindIn(XmlNodeParsed message)
		{
			if (message.AttributeCount == 0)
			{
				return false;
			}

			var spaceAttributeToPreserveFound = false;

			// The scan continues after a match, and any matching attribute makes the result true.
			foreach (var attribute in message.Attributes)
			{
				if (attribute.Name.Equals("xml:space", StringComparison.Ordinal) &&
				    attribute.Value.Equals("preserve", StringComparison.Ordinal))
				{
					spaceAttributeToPreserveFound = true;
				}
			}

			return spaceAttributeToPreserveFound;
		}
	}
}
