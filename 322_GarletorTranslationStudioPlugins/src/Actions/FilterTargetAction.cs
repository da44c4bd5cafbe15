using System.Collections.Generic;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Controls;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Actions
{
	/// <summary>
	/// Makes the filter search the target of the segments.
	/// </summary>
	public class FilterTargetAction : AbstractFilterLocationAction
	{
		public FilterTargetAction(IEnumerable<IViewPart> viewParts) : base(viewParts, SearchLocation.Target)
		{
		}
	}
}
