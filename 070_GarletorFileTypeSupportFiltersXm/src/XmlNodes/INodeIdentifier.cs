/*
 * A comparable XML node identifier that tests order and inclusive range membership and serializes
 * to a metadata value.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	public interface INodeIdentifier : IComparable
	{
		bool IsBetweenInclusive(INodeIdentifier x, INodeIdentifier y);
		string ToMetadataValue();
		bool IsAfter(INodeIdentifier nodeId);
	}
}
