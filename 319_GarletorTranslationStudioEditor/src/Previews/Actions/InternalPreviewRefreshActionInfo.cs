/*
 * Supplies command bar metadata for InternalPreviewRefreshAction: a fixed Id, a localized name and
 * tooltip, the RefreshPreviewAction image as its icon, the "EditorView" named site in the editor
 * category, small size and no extra locations.
 */
using System;

using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	internal class InternalPreviewRefreshActionInfo : IActionMetaData
	{
		#region IActionInfo implementation
		public string Id
		{
			get
			{
				return "PreviewToolBar_InternalPreviewRefreshAction";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.InternalPreviewRefreshAction_Name;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.InternalPreviewRefreshAction_Description;
			}
		}

		/// <summary>
		/// The icon is read from ImageResources each time this property is read. The other internal
		/// preview metadata classes return null here instead.
		/// </summary>
		public System.Drawing.Icon Icon => ImageResources.RefreshPreviewAction;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType
		{
			get
			{
				return PluginTargetCommandBarSiteType.NamedSite;
			}
		}

		public string TargetCommandBarSiteId
		{
			get
			{
				return "EditorView";
			}
		}

		public string Category
		{
			get
			{
				return StringResources.Category_Editor;
			}
		}

		public bool CanChangeShortcut
		{
			get
			{
				return true;
			}
		}

		public bool VisibleToUsers
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// This type link is what ties the metadata to the refresh command and its Ctrl+R shortcut.
		/// </summary>
		public Type ActionType
		{
			get
			{
				return typeof(InternalPreviewRefreshAction);
			}
		}

		public System.Collections.Generic.IEnumerable<IActionLocation> Locations
		{
			get
			{
				return Array.Empty<IActionLocation>();
			}
		}

		public ActionSize Size
		{
			get
			{
				return ActionSize.Small;
			}
		}
		#endregion IActionInfo implementation
	}
}
