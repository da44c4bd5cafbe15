using System.Collections.Generic;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Controls;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Actions
{
	/// <summary>
	/// One of the two location buttons: checked while the filter searches its side; choosing it makes the filter
	/// search there, and an applied filter is applied again.
	/// </summary>
	public abstract class AbstractFilterLocationAction : AbstractDisplayFilterAction
	{
		private readonly SearchLocation _location;

		protected AbstractFilterLocationAction(IEnumerable<IViewPart> viewParts, SearchLocation location) : base(viewParts)
		{
			_location = location;
			Style = ActionStyle.ToggleButton;
			Checked = Controller.SearchLocation == _location;
			Controller.FilterChanged += (sender, e) => Checked = Controller.SearchLocation == _location;
		}

		public override void Execute()
		{
			Controller.SearchLocation = _location;
			Checked = true;
			if (Controller.IsFilterActive)
			{
				Controller.ApplyFilter();
			}
		}
	}
}
