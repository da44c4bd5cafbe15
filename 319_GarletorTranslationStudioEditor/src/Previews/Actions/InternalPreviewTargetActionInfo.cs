/*
 * Supplies command bar metadata for InternalPreviewTargetAction: a fixed Id, a localized name and
 * tooltip, no icon, the "EditorView" named site in the editor category, small size and no extra
 * locations. Its members are ordered differently from the sibling classes, but C# matches
 * interface members by name, so the order has no effect.
 */
using System;

using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	internal class InternalPreviewTargetActionInfo : IActionMetaData
	{
		#region IActionInfo implementation
		public string Id
		{
			get
			{
				return "PreviewToolBar_InternalPreviewTargetAction";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.InternalPreviewTargetAction_Name;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.InternalPreviewTargetAction_Description;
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

		/// <summary>
		/// Ties this metadata to InternalPreviewTargetAction, which carries the Ctrl+K shortcut and
		/// the enablement check.
		/// </summary>
		public Type ActionType
		{
			get
			{
				return typeof(InternalPreviewTargetAction);
			}
		}
		#endregion IActionInfo implementation
	}
}
