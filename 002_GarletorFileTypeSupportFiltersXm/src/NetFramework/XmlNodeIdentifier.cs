using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.NetFramework
{
	/// <summary>
	/// Identifies a node by where it starts in the document the reader read: its line (from 1) and
	/// its position in the line. Identifiers order as the nodes stand in the document.
	/// </summary>
	public sealed class XmlNodeIdentifier : INodeIdentifier
	{
		public XmlNodeIdentifier(int lineNumber, int linePosition)
		{
			LineNumber = lineNumber;
			LinePosition = linePosition;
		}

		public int LineNumber { get; }

		public int LinePosition { get; }

		public int CompareTo(object obj)
		{
			if (!(obj is XmlNodeIdentifier other))
			{
				throw new ArgumentException("A node identifier compares only with another.", nameof(obj));
			}
			var byLine = LineNumber.CompareTo(other.LineNumber);
			return byLine != 0 ? byLine : LinePosition.CompareTo(other.LinePosition);
		}

		public bool IsBetweenInclusive(INodeIdentifier x, INodeIdentifier y)
		{
			return CompareTo(x) >= 0 && CompareTo(y) <= 0;
		}

		public bool IsAfter(INodeIdentifier nodeId)
		{
			return CompareTo(nodeId) > 0;
		}

		/// <summary>
		/// "line:position".
		/// </summary>
		public string ToMetadataValue()
		{
			return LineNumber.ToString(CultureInfo.InvariantCulture) + ":" + LinePosition.ToString(CultureInfo.InvariantCulture);
		}

		public override bool Equals(object obj)
		{
			return obj is XmlNodeIdentifier other && other.LineNumber == LineNumber && other.LinePosition == LinePosition;
		}

		public override int GetHashCode()
		{
			return LineNumber * 397 ^ LinePosition;
		}

		public override string ToString()
		{
			return ToMetadataValue();
		}
	}
}
