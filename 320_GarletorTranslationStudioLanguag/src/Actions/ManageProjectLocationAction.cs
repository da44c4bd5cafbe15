/*
 * Registers a Language Cloud menu command that opens the cloud project location dialog. The
 * metadata class describes the command: its id, text, icon, category and where it sits in the
 * ribbon. It points the host at the action class through ActionType, and that class's Execute
 * shows the dialog.
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.LanguageCloud.CloudProjectLocation;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    class ManageCloudProjectLocationActionMetaData : IActionMetaData
    {
        public ManageCloudProjectLocationActionMetaData()
        {
            // Places the command in the application menu's Setup section, directly after the
            // ManageUserProfiles entry.
            Locations = new List<IActionLocation>
            {
                new RibbonApplicationMenuLocation
                {
                    Path = "ApplicationMenu.Setup",
                    InsertAfter = "ManageUserProfiles"
                }
            };

        }

        public string Id => "ManageCloudProjectLocationAction";

        public string Text => StringResources.ManageCloudProjectLocationAction_Text;

        public string TooltipText => StringResources.ManageCloudProjectLocationAction_ToolTip;

        public Icon Icon => ImageResources.Location;

        /// <summary>
        /// Size and command bar site are left at their defaults, and no site id is given, so
        /// Locations alone decides where the command appears.
        /// </summary>
        public ActionSize Size => default(ActionSize);

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => default(PluginTargetCommandBarSiteType);

        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_LanguageCloud;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public IEnumerable<IActionLocation> Locations { get; private set; }

        /// <summary>
        /// Links this metadata to the action class that is run when the command is invoked.
        /// </summary>
        public System.Type ActionType => typeof(ManageCloudProjectLocationAction);
    }

    class ManageCloudProjectLocationAction : AbstractAction
    {
        /// <summary>
        /// Opens a new modal dialog on each call and ignores its result, because the view model
        /// saves the setting itself when OK is pressed.
        /// </summary>
        public override void Execute()
        {
            var m = new CloudProjectLocationDialog();
            m.ShowDialog();
            
        }
    }

}
