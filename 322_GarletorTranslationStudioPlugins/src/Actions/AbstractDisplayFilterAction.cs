using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Controls;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Actions
{
	/// <summary>
	/// An action of the advanced display filter: it works through the filter's view part (the module's controller)
	/// and is enabled while the editor has an active document.
	/// </summary>
	public abstract class AbstractDisplayFilterAction : AbstractAction
	{
		protected AbstractDisplayFilterAction(IEnumerable<IViewPart> viewParts)
		{
			Controller = viewParts.OfType<DisplayFilterController>().First();
			Controller.ActiveDocumentChanged += (sender, e) => UpdateEnabled();
			UpdateEnabled();
		}

		protected DisplayFilterController Controller { get; }

		private void UpdateEnabled()
		{
			Enabled = Controller.ActiveDocument != null;
		}
	}
}
