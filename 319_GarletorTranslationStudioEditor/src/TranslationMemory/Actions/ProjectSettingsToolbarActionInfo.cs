/*
 * Supplies a second, hidden registration for the same ProjectSettingsAction used by the visible
 * metadata. It has its own Id but keeps the same text, icon, size, category and main-window site.
 */
using System;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class ProjectSettingsToolbarActionInfo : IActionMetaData
    {
        /// <summary>
        /// This Id differs from the visible entry's "TMProjectSettingsAction", while ActionType
        /// below names the same class.
        /// </summary>
        public string Id => "TMProjectSettingsContextAction";

        public string Text => StringResources.TMProjectSettingsAction_Name;

        public string TooltipText => StringResources.TMProjectSettingsAction_Description;

        public System.Drawing.Icon Icon => ImageResources.ProjectSettings;

        public ActionSize Size => ActionSize.XlargeWithText;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType =>
            PluginTargetCommandBarSiteType.OfMainWindow;

        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_ProjectManagement;

        public bool CanChangeShortcut => true;

        /// <summary>
        /// Unlike the other registration, which sets this to true, this entry is hidden from users.
        /// </summary>
        public bool VisibleToUsers => false;

        public Type ActionType => typeof(ProjectSettingsAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
