/*
 * Supplies command bar metadata for InternalPreviewSourceAction: a fixed Id, a localized name and
 * tooltip, no icon, the "EditorView" named site in the editor category, small size and no extra
 * locations. Only ActionType links it to behaviour; the Ctrl+Q shortcut is set on the action
 * class, and CanChangeShortcut lets users override it.
 */
using System;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	internal class InternalPreviewSourceActionInfo : IActionMetaData
	{
		#region IActionInfo implementation
		public string Id
		{
			get
			{
				return "PreviewToolBar_InternalPreviewSourceAction";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.InternalPreviewSourceAction_Name;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.InternalPreviewSourceAction_Description;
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
				return typeof(InternalPreviewSourceAction);
			}
		}

		/// <summary>
		/// Array.Empty gives a shared empty array, so no additional placements are declared and no
		/// allocation happens on each read.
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
