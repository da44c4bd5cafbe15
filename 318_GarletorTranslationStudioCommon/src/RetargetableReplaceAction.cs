/*
 * Describes a Replace command for the command bar system: a constant Id, localized name and
 * tooltip, an icon, the Window category, the main command bar site, and a shortcut that can be
 * changed and is visible to users. ActionType links this metadata to the public
 * RetargetableReplaceAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Common
{
	class RetargetableReplaceActionInfo : IActionMetaData
	{
		public string Id
		{
			get
			{
				return "Replace";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.ReplaceAction_Name;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.ReplaceAction_Description;
			}
		}

		public Icon Icon
		{
			get
			{
				return ImageResources.replace;
			}
		}

		public ActionSize Size
		{
			get
			{
				return ActionSize.Normal;
			}
		}

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType
		{
			get
			{
				return PluginTargetCommandBarSiteType.Main;
			}
		}

		public string TargetCommandBarSiteId
		{
			get
			{
				// Returns null alongside the Main site type, so no specific command bar site is
				// named.
				return null;
			}
		}

		public string Category
		{
			get
			{
				return StringResources.Category_Window;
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
				return typeof(RetargetableReplaceAction);
			}
		}

		public IEnumerable<IActionLocation> Locations
		{
			get
			{
                // Array.Empty returns a shared empty array, so no locations are listed and nothing
                // is allocated.
                return Array.Empty<IActionLocation>();
            }
		}
	}

	/// <summary>
	/// Behavior comes entirely from RetargetableAction; this class only adds Ctrl+H as its default
	/// shortcut.
	/// </summary>
	[Shortcut(Keys.H | Keys.Control)]
	public class RetargetableReplaceAction : RetargetableAction
	{
	}
}
