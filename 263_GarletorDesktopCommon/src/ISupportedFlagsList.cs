/*
 * An enumerable set of flags that also exposes its list of flag categories.
 */
using System.Collections.Generic;

namespace Garletor.Desktop.Common
{
	public interface ISupportedFlagsList : IEnumerable<IFlag>
	{
		List<FlagCategory> FlagCategories { get; }
	}
}
