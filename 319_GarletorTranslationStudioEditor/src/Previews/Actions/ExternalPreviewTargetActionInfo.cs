/*
 * Supplies command bar metadata for ExternalPreviewTargetAction: a fixed Id, a localized name and
 * tooltip, the "EditorView" named site, the editor category, small size and an icon from
 * ImageResources. Unlike the sibling metadata classes, which return no locations, it also places
 * the command on the ribbon quick access toolbar.
 */
using System;

using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	internal class ExternalPreviewTargetActionInfo : IActionMetaData
	{
		#region Constructor
		public ExternalPreviewTargetActionInfo()
		{
			// The locations are built once here. Because the setter is private, the quick access
			// placement, right after the item with Id "SaveDocument", cannot be replaced from
			// outside this class.
			Locations = new IActionLocation[]
						{
							new RibbonQuickAccessToolbarLocationAttribute
							{
								InsertAfter = "SaveDocument"
							}
						};
		}
		#endregion Constructor


		#region IActionInfo implementation
		public string Id
		{
			get
			{
				return "PreviewToolBar_ExternalPreviewTargetAction";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.ExternalPreviewTargetAction_Name;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.ExternalPreviewTargetAction_Description;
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

		/// <summary>
		/// Returning the action's type is what joins this metadata to the command that actually
		/// runs.
		/// </summary>
		public Type ActionType
		{
			get
			{
				return typeof(ExternalPreviewTargetAction);
			}
		}

		public System.Collections.Generic.IEnumerable<IActionLocation> Locations { get; private set; }

		public ActionSize Size
		{
			get
			{
				return ActionSize.Small;
			}
		}

		public System.Drawing.Icon Icon => ImageResources.ExternalPreviewTargetAction_Icon;

		#endregion IActionInfo implementation
	}
}
