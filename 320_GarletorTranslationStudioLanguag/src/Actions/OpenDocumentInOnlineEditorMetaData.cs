/*
 * Metadata that registers OpenDocumentInOnlineEditorAction for the FilesView site in the Files
 * category. It lists no explicit locations.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    class OpenDocumentInOnlineEditorMetaData : IActionMetaData
    {
        /// <summary>
        /// The id is prefixed with the Files view and file list part names.
        /// </summary>
        public string Id => "FilesView_FileListViewPart_OpenDocumentInOnlineEditorAction";

        public string Text => StringResources.OpenDocumentInOnlineEditorAction_Text;

        public string Category => StringResources.Category_Files;

        public string TooltipText => StringResources.OpenDocumentInOnlineEditorAction_ToolTip;

        public Icon Icon => ImageResources.OpenFileInOEAction_Icon;

        public ActionSize Size => ActionSize.SmallIconAndMenu;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Action;

        /// <summary>
        /// Ties the action to the FilesView command bar site.
        /// </summary>
        public string TargetCommandBarSiteId => "FilesView";

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(OpenDocumentInOnlineEditorAction);

        /// <summary>
        /// Returns the shared empty array, so this metadata adds no ribbon or context menu entries
        /// of its own.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
    }
}
