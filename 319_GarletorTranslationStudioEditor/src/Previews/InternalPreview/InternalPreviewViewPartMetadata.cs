/*
 * Declares the internal preview view part for EditorView: its identity, text, icon, default
 * docking layout and the InternalPreviewViewPart type to create.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.Previews.InternalPreview
{
	internal class InternalPreviewViewPartMetadata : IViewPartMetadata
	{
		public string Id => "EditorView.InternalPreviewViewPart";

		public string Title { get; set; } = StringResources.InternalPreviewViewPart_Name;

		public string Description { get; set; } = StringResources.InternalPreviewViewPart_Description;

		public Icon Icon { get; set; } = ImageResources.InternalPreviewViewPart_Icon;

		public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo> {
			new DockingViewPartLayoutInfo
			{
				// A single layout: docked right in a tab group, preferring 300 width, at least 200
				// by 150, unpinned.
				PreferredLocation = DockedLocation.DockedRight,
				PreferredGroupStyle = DockingGroupStyle.InTabGroup,
				PreferredWidth = 300,
				MinimumWidth = 200,
				MinimumHeight = 150,
				Pinned = false,
				TargetConfigurationId = string.Empty
			}
		};

		public string TargetViewId => "EditorView";

		/// <summary>
		/// Fully qualified so the platform's StringResources is used instead of this editor's own
		/// class of that name.
		/// </summary>
		public string TargetViewName => Garletor.Desktop.Platform.StringResources.EditorView_Name;

		public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.None;

		public Type ViewPartType => typeof(InternalPreviewViewPart);
	}
}
