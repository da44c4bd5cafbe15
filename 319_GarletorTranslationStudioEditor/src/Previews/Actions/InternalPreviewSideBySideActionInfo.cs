/*
 * Supplies command bar metadata for InternalPreviewSideBySideAction: a fixed Id, a localized name
 * and tooltip, no icon, the "EditorView" named site in the editor category, small size and no
 * extra locations.
 */
using System;

using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	internal class InternalPreviewSideBySideActionInfo : IActionMetaData
	{
		#region IActionInfo implementation
		public string Id
		{
			get
			{
				return "PreviewToolBar_InternalPreviewSideBySideAction";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.InternalPreviewSideBySideAction_Name;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.InternalPreviewSideBySideAction_Description;
			}
		}

		public System.Drawing.Icon Icon => null;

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
				// Returning true lets users assign a key. This matters here because the action
				// class defines no default shortcut.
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

		public Type ActionType
		{
			get
			{
				return typeof(InternalPreviewSideBySideAction);
			}
		}

		/// <summary>
		/// A shared empty array declares no placement beyond the named site and allocates nothing
		/// per read.
		/// </summary>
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
