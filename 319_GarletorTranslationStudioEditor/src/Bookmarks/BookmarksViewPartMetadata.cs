/*
 * Describes the bookmarks view part to the desktop platform: its fixed id, that it belongs to the
 * editor view, the type to create, and its title, description and icon from resources.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
	/// <summary>
	/// ViewPartMetadata for the Bookmarks view part.
	/// </summary>
	internal class BookmarksViewPartMetadata : IViewPartMetadata
	{
		public string Id
		{
			get { return "BookmarksViewPart"; }
		}

		public string TargetViewId
		{
			get { return "EditorView"; }
		}

		public string TargetViewName
		{
			get { return Garletor.Desktop.Platform.StringResources.EditorView_Name; }
		}

		public ViewPartMetadataFlags Flags
		{
			get { return ViewPartMetadataFlags.None; }
		}

		/// <summary>
		/// A single layout: docked on the right after the editor view, hidden until shown, with a
		/// preferred height of 200.
		/// </summary>
		public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
		{
			new DockingViewPartLayoutInfo
			{
				InsertAfter = "EditorView",
				PreferredLocation = DockedLocation.Right,
				TargetConfigurationId = string.Empty,
				Visible = false,
				PreferredHeight = 200
			}
		};

		public string Title { get; set; } = StringResources.BookmarksViewPart_Name;

		public string Description { get; set; } = StringResources.BookmarksViewPart_Description;

		public Icon Icon { get; set; } = ImageResources.bookmarks;

		public System.Type ViewPartType
		{
			get { return typeof(BookmarksViewPart); }
		}
	}
}
