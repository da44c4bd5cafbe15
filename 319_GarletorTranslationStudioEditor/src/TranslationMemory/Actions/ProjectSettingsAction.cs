/*
 * Declares the metadata and the action for a project-settings command in the main window, under
 * the translation memory area. The metadata has no site Id because it targets the main window
 * rather than a named view, and it points at ProjectSettingsAction. That action supplies only a
 * Path of three category keys. It passes the studio window and project management service on to
 * AbstractProjectSettingsAction.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class ProjectSettingsActionInfo : IActionMetaData
    {
        public string Id => "TMProjectSettingsAction";

        public string Text => StringResources.TMProjectSettingsAction_Name;

        public string TooltipText => StringResources.TMProjectSettingsAction_Description;

        public System.Drawing.Icon Icon => ImageResources.ProjectSettings;

        public ActionSize Size => ActionSize.XlargeWithText;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType =>
            PluginTargetCommandBarSiteType.OfMainWindow;

        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_ProjectManagement;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ProjectSettingsAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    internal class
        ProjectSettingsAction : AbstractProjectSettingsAction
    {
        /// <summary>
        /// The base class reads these three category keys in the order listed. A new array is built
        /// on each access, so changing an element of a returned array does not affect later reads.
        /// </summary>
        protected override string[] Path =>
            new [] 
            { 
                "LanguageDirections_Category", 
                "AllLanguages_Category", 
                "TranslationMemorySettings_Category" 
            };

        public ProjectSettingsAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService) 
            : base(studioWindow, projectManagementService)
        {
        }
    }
}
