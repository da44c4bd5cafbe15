/*
 * Supplies command bar metadata for InternalPreviewDefaultAction: a localized name and tooltip, no
 * icon, the "EditorView" named site in the editor category, small size and no extra locations.
 */
using System;

using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	internal class InternalPreviewDefaultActionInfo : IActionMetaData
	{
		#region IActionInfo implementation
		/// <summary>
		/// This Id has a StandardToolBar_ prefix, while the other preview commands here use
		/// PreviewToolBar_. The string is returned as it stands, so any lookup by Id must match it
		/// exactly.
		/// </summary>
		public string Id
		{
			get
			{
				return "StandardToolBar_InternalPreviewDefaultAction";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.InternalPreviewDefaultAction_Name;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.InternalPreviewDefaultAction_Description;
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
				return typeof(InternalPreviewDefaultAction);
			}
		}

		/// <summary>
		/// Array.Empty returns a shared empty array, so reading this property allocates nothing.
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
