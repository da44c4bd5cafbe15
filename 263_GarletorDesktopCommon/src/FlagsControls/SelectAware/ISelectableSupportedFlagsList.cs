/*
 * An enumerable set of selectable flags that also exposes the flag categories.
 */
using System.Collections.Generic;

namespace Garletor.Desktop.Common.FlagsControls.SelectAware
{
    public interface ISelectableSupportedFlagsList : IEnumerable<ISelectableFlag>
    {
        List<FlagCategory> FlagCategories { get; }
    }
}
