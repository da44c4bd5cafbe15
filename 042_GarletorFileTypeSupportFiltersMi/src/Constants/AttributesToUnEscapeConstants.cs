/*
 * Lists six prefixed id attribute names from the w, r, wp and w14 namespaces as one enumerable.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
	public static class AttributesToUnEscapeConstants
	{
		public static readonly IEnumerable<string> AttributeNames = new List<string>
		{
			"w:id",
			"r:id",
			"wp:anchorId",
			"wp:editId",
			"w14:paraId",
			"w14:textId"
		};
	}
}
