using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Controls
{
	/// <summary>
	/// ViewPartMetadata for the advanced display filter's view part, in the editor view.
	/// </summary>
	internal class DisplayFilterViewPartMetadata : IViewPartMetadata
	{
		public string Id => "AdvancedDisplayFilterViewPart";

		public string TargetViewId => "EditorView";

		public string TargetViewName => StringResources.EditorView_Name;

		public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.None;

		public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
		{
			new DockingViewPartLayoutInfo
			{
				// Docked above the editor, hidden until the user shows it.
				InsertAfter = "EditorView",
				PreferredLocation = DockedLocation.Top,
				TargetConfigurationId = string.Empty,
				Visible = false,
				PreferredHeight = 120
			}
		};

		public string Title { get; set; } = StringResources.AdvancedDisplayFilterViewPart_Name;

		public string Description { get; set; } = StringResources.AdvancedDisplayFilterViewPart_Description;

		public Icon Icon { get; set; } = ImageResources.AdvancedDisplayFilter_Icon;

		public System.Type ViewPartType => typeof(DisplayFilterController);
	}
}
