/*
 * Merges another connection list into this one by taking only its last connection and placing it
 * by SourceOrder, which is read as a 16-bit integer with the invariant culture.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers.Specialized
{
	internal class ConnectionList : AbstractItemList
	{
		public override void Merge(IVisitable resource)
		{
			var compMe = resource as ConnectionList;
			if (compMe == null)
			{
				return;
			}
			var xPart = (AbstractResource)compMe.Items[compMe.Items.Count - 1];
			var sourceOrderMe = Convert.ToInt16(xPart.GetAttributeValueByName("SourceOrder"), CultureInfo.InvariantCulture);
			for (int i = 0; i < Items.Count; i++)
			{
				var connResource = (AbstractResource)Items[i];
				var sourceOrder = Convert.ToInt16(connResource.GetAttributeValueByName("SourceOrder"),
				                                  CultureInfo.InvariantCulture);
				// The strict comparison puts the item before the first larger order and after any
				// equal ones, so orders 1, 3, 5 with an incoming 3 give index 2.
				if (sourceOrderMe < sourceOrder)
				{
					Items.Insert(i, xPart);
					return;
				}
			}
			Items.Add(xPart);
		}
	}
}
