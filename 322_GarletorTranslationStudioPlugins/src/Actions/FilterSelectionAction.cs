using System.Collections.Generic;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Actions
{
	/// <summary>
	/// Shows only the segments that hold the text selected in the editor.
	/// </summary>
	public class FilterSelectionAction : AbstractDisplayFilterAction
	{
		public FilterSelectionAction(IEnumerable<IViewPart> viewParts) : base(viewParts)
		{
		}

		public override void Execute()
		{
			Controller.FilterSelection();
		}
	}
}
