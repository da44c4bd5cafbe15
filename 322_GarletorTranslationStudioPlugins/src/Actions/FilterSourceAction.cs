using System.Collections.Generic;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Controls;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Actions
{
	/// <summary>
	/// Makes the filter search the source of the segments.
	/// </summary>
	public class FilterSourceAction : AbstractFilterLocationAction
	{
		public FilterSourceAction(IEnumerable<IViewPart> viewParts) : base(viewParts, SearchLocation.Source)
		{
		}
	}
}
