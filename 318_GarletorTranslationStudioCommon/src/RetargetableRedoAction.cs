/*
 * Describes a Redo command for the command bar system: a constant Id, localized name and tooltip,
 * an icon, the Window category, the main command bar site, and a shortcut that can be changed and
 * is visible to users. ActionType links this metadata to RetargetableRedoAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Common
{
	class RetargetableRedoActionInfo : IActionMetaData
	{
		public string Id
		{
			get
			{
				return "Redo";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.RedoAction_Name;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.RedoAction_Description;
			}
		}

		public Icon Icon
		{
			get
			{
				return ImageResources.redo;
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
				return typeof(RetargetableRedoAction);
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
	/// Unlike Copy or Find, this action derives from AbstractRetargetableActionWithPopup; the class
	/// itself only adds Ctrl+Y as its default shortcut.
	/// </summary>
	[Shortcut(Keys.Y | Keys.Control)]
	class RetargetableRedoAction : AbstractRetargetableActionWithPopup
	{
	}
}
