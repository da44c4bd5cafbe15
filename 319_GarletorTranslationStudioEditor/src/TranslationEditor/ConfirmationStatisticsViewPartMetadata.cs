/*
 * Describes the confirmation statistics view part to the desktop platform: its id, the editor view
 * that hosts it, its display texts and icon, a default docking layout, and
 * ConfirmationStatisticsViewPart as the type created for it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	internal class ConfirmationStatisticsViewPartMetadata : IViewPartMetadata
	{
		public string Id
		{
			get
			{
				return "EditorView_ConfirmationStatisticsViewPart";
			}
		}

		public string TargetViewId
		{
			get
			{
				return "EditorView";
			}
		}

		public string TargetViewName
		{
			get
			{
				return Garletor.Desktop.Platform.StringResources.EditorView_Name;
			}
		}

		public ViewPartMetadataFlags Flags
		{
			get
			{
				return ViewPartMetadataFlags.None;
			}
		}

        /// <summary>
        /// Title, description and icon start from the resources but can be replaced through their
        /// setters.
        /// </summary>
        public string Title { get; set; } = StringResources.EditorView_ConfirmationStatisticsViewPart_Name;

        public string Description { get; set; } =
			StringResources.EditorView_ConfirmationStatisticsViewPart_Description;

        public Icon Icon { get; set; } = ImageResources.EditorView_ConfirmationStatisticsViewPart_Icon;

		public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
		{
			new DockingViewPartLayoutInfo
			{
				// There is a single layout: docked at the bottom after the translation memory
				// part, 300 high by preference, no smaller than 200 by 150, and hidden at first.
				PreferredGroupStyle = DockingGroupStyle.Normal,
				PreferredHeight = 300,
				PreferredLocation = DockedLocation.DockedBottom,
				MinimumWidth = 200,
				MinimumHeight = 150,
				InsertAfter = "EditorView.TranslationMemoryViewPart",
				Visible = false,
				TargetConfigurationId = string.Empty
			}
		};

		public Type ViewPartType
		{
			get
			{
				return typeof(ConfirmationStatisticsViewPart);
			}
		}
	}
}
