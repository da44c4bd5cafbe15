/*
 * Metadata that registers OpenProjectInCloudFromFilesViewAction on the FilesView view part in the
 * Files category, with no explicit locations.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    class OpenProjectInCloudFromFilesViewActionMetaData:IActionMetaData
    {
        public string Id => "OpenProjectInCloudActionFromFilesView";

        public string Text => StringResources.OpenProjectInCloud_Text;

        public string TooltipText => StringResources.OpenProjectInCloud_ToolTip;

        public Icon Icon => ImageResources.OpenPackageInLanguageCloud_Icon;

        public ActionSize Size => ActionSize.SmallIconAndMenu;

        /// <summary>
        /// The target is a view part, whereas most of the other actions here use the Action site
        /// type.
        /// </summary>
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ViewPart;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(OpenProjectInCloudFromFilesViewAction);

        /// <summary>
        /// Returns the shared empty array, so this metadata adds no ribbon or menu locations.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
    }
}
