/*
 * Metadata that registers NewLanguageCloudProjectAction as a small-icon-and-menu command in the
 * project management category. Its one location is the New menu under the File area of the home
 * ribbon, built once in the constructor.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    class NewLanguageCloudProjectActionMetaData : IActionMetaData
    {
        /// <summary>
        /// The id is the same text as the action class name.
        /// </summary>
        public string Id => "NewLanguageCloudProjectAction";

        public string Text => StringResources.NewLCProjectCommand_Name;

        public string TooltipText => StringResources.NewLCProjectCommand_ToolTip;

        public Icon Icon => ImageResources.NewLCProject_Icon;

        /// <summary>
        /// The command is sized for a menu entry with a small icon, which suits the New menu
        /// location below.
        /// </summary>
        public ActionSize Size => ActionSize.SmallIconAndMenu;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Action;

        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_ProjectManagement;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(NewLanguageCloudProjectAction);

        /// <summary>
        /// Assigned only in the constructor and holds exactly one location.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get; private set; }

        public NewLanguageCloudProjectActionMetaData()
        {
            var locations = new List<IActionLocation>
            {
                new RibbonGroupLocation
                {
                    // Only a path is given. Unlike the My Account location, no InsertAfter item is
                    // named.
                    Path = "TranslationStudio.HomeRibbon/TranslationStudio.File.NewMenu"
                },
            };

            Locations = locations;
        }
    }
}
