using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.Utilities;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers.Specialized
{
/// <summary>
/// This object represents a connection
/// </summary>
	internal class Connection : AbstractItem
	{
		/// <summary>
		/// Gets or sets the id of a shape
		/// </summary>
		public string SourceId { get; set; }

		/// <summary>
		/// Gets or sets the number of connection point
		/// </summary>
		public string SourceOrder { get; set; }

		/// <summary>
		/// Gets or sets the id of another shape
		/// </summary>
		public string DestinationId { get; set; }

		/// <summary>
		/// Only SourceOrder and DestinationId are resolved here; any other name, including
		/// SourceId, falls through to the base lookup.
		/// </summary>
		public override string GetAttributeValueByName(string attributeName)
		{
			if(attributeName.Equals("SourceOrder"))
			{
				return SourceOrder;
			}
			if(attributeName.Equals("DestinationId"))
			{
				return DestinationId;
			}

			return base.GetAttributeValueByName(attributeName);
		}

		/// <summary>
		/// SourceOrder and DestinationId are stored here and also passed on to the base setter;
		/// SourceId is left to the base.
		/// </summary>
		public override void SetAttributeValueByName(string attrName, string value)
		{
			if(attrName.Equals("SourceOrder"))
			{
				SourceOrder = value;
			}
			if(attrName.Equals("DestinationId"))
			{
				DestinationId = value;
			}
			base.SetAttributeValueByName(attrName, value);
		}
	}
}
