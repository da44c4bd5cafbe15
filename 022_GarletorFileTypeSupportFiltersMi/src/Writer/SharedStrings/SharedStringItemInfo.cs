/*
 * Wraps the active paragraph's markup sequence so it can be handed, as one value, to the shared
 * string item builder.
 */
#region

using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings
{
	internal class SharedStringItemInfo
	{
		private readonly IEnumerable<IAbstractMarkupData> _markup;

		public SharedStringItemInfo(IEnumerable<IAbstractMarkupData> markup)
		{
			_markup = markup;
		}

		public IEnumerable<IAbstractMarkupData> Markup => _markup;
	}
}
