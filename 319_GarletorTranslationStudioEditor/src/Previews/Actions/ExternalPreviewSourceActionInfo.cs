/*
 * Describes the external source preview command to the command bar: a fixed Id, a localized name
 * and tooltip, the named site "EditorView" in the editor category, small size and no icon.
 * ActionType links this metadata to ExternalPreviewSourceAction, which carries the behaviour and
 * the shortcut.
 */
using System;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	internal class ExternalPreviewSourceActionInfo : IActionMetaData
	{
		#region IActionInfo implementation
		public string Id
		{
			get
			{
				return "PreviewToolBar_ExternalPreviewSourceAction";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.ExternalPreviewSourceAction_Name;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.ExternalPreviewSourceAction_Description;
			}
		}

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
				return typeof(ExternalPreviewSourceAction);
			}
		}

		/// <summary>
		/// An empty sequence declares no placement beyond the named site, and Array.Empty avoids
		/// allocating a new array on each read.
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

		public System.Drawing.Icon Icon => null;
		#endregion IActionInfo implementation
	}
}
