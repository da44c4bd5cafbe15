// Stand-in for Localization.Xliff.OM.Core.OriginalData (XLIFF 2.0 object model): the original data of a unit's codes.
using System.Collections.Generic;

namespace Localization.Xliff.OM.Core
{
	public class OriginalData : XliffElement
	{
		public IList<Data> DataElements { get; } = new List<Data>();
	}
}
