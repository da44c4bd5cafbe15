/*
 * Describes and runs a menu command that opens an about dialog. AboutActionInfo supplies the fixed
 * metadata the command-bar system reads, such as the identifier, the localized text and tooltip,
 * the icon, the menu placement and the category. Its ActionType points to AboutAction, which keeps
 * the licensing service it is given. Execute passes the licence name from that service to a modal
 * AboutView.
 */
using System;
using System.Globalization;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.UI.WPF;

namespace Garletor.TranslationStudio.UI.Actions
{
	class AboutActionInfo : IActionMetaData
	{
		#region IActionMetaData Members

		/// <summary>
		/// Fixed identifier under which the command is registered; changing it gives the command a
		/// new identity.
		/// </summary>
		public string Id
		{
			get
			{
				return "about";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.HelpAboutAction;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.HelpAboutAction_Description;
			}
		}

		public System.Drawing.Icon Icon
		{
			get
			{
				return ImageResources.about;
			}
		}

		public Platform.Interfaces.CommandBars.ActionSize Size
		{
			get
			{
				return Platform.Interfaces.CommandBars.ActionSize.Default;
			}
		}

		public Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType TargetCommandBarSiteType
		{
			get
			{
				return Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType
														  .Menu;
			}
		}

		public string TargetCommandBarSiteId
		{
			get
			{
				// Null names no specific site; only the site type Menu is given.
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
				// Links this metadata to the action class created for it.
				return typeof(AboutAction);
			}
		}

		public System.Collections.Generic.IEnumerable<Platform.Interfaces.CommandBars.IActionLocation> Locations
		{
			get
			{
				return Array.Empty<Platform.Interfaces.CommandBars.IActionLocation>();
			}
		}

		#endregion
	}

	class AboutAction : AbstractAction
	{
        private readonly ILicensingService _licensingService;

		public AboutAction(ILicensingService licensingService)
		{
			// Text and tooltip come from resource format strings with one fixed name as the only
			// argument, formatted with the current culture.
			Text = string.Format(CultureInfo.CurrentCulture,
					StringResources.HelpMenu_AboutApplicationX,
					"MideLix");
			ToolTipText = string.Format(CultureInfo.CurrentCulture,
							StringResources.HelpAboutAction_ToolTip,
							"MideLix");
            _licensingService = licensingService;
        }

        public override void Execute()
		{            
            // The licence name is the only content handed to the dialog.
            var aboutMessage = _licensingService.LicenseName;
            var aboutView = new AboutView(aboutMessage);
            // Blocks until the dialog is closed.
            aboutView.ShowDialog();
        }
	}
}
