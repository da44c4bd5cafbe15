/*
 * Supplies fixed metadata for the file details view part that belongs to the "FilesView" view: its
 * ids, a localized title, description and icon, no flags, one default docking layout, and the
 * class that implements the part.
 */
using Garletor.Desktop.Platform;

using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	class FileDetailsViewPartMetadata : IViewPartMetadata
	{
		public string Id
		{
			get { return "FilesView_FileDetailsViewPart"; }
		}

		public string TargetViewId
		{
			get { return "FilesView"; }
		}

		public string TargetViewName
		{
			get { return Garletor.Desktop.Platform.StringResources.FilesView_Name; }
		}

		/// <summary>
		/// Title, Description and Icon start from resource values but can be reassigned; the other
		/// members are fixed.
		/// </summary>
		public string Title { get; set; } = StringResources.FilesView_FileDetailsViewPart_Name;

        public string Description { get; set; } = StringResources.FilesView_FileDetailsViewPart_Description;

        public Icon Icon { get; set;  } = ImageResources.FilesView_FileDetailsViewPart_Icon;

		public ViewPartMetadataFlags Flags
		{
			get { return ViewPartMetadataFlags.None; }
		}

		/// <summary>
		/// The only layout docks the part at the bottom in a tabbed group.
		/// </summary>
		public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
        {
            new DockingViewPartLayoutInfo
            {
                // This must exactly match another part's Id string for the placement to refer to
                // it.
                InsertBefore = "FilesView_AnalysisStatisticsViewPart",
                PreferredGroupStyle = DockingGroupStyle.Tabbed,
                PreferredHeight = 300,
                PreferredLocation = DockedLocation.DockedBottom,
                MinimumWidth = 200,
                MinimumHeight = 150,
                TargetConfigurationId = string.Empty
            },
        };

		public System.Type ViewPartType
		{
			get { return typeof(FileDetailsViewPart); }
		}
	}
}
