/*
 * Defines a command-bar action that closes projects after the user confirms, along with the
 * metadata that registers it. The metadata class places the action on the "ProjectsView" manager
 * site and points ActionType at CloseProjectAction. The action gets its project list and the
 * remaining services from its base class, and refreshes its state once during OnInit. Execute asks
 * a yes/no question. Only on Yes does it close the projects and drop their recent documents from
 * the editor. AreProjectsSupported decides which selections the action accepts.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using Shortcut = Garletor.Desktop.Platform.CommandBars.ShortcutAttribute;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.Actions
{
    internal class CloseProjectActionMetaData : IActionMetaData
    {
        /// <summary>
        /// nameof yields the plain class name "CloseProjectAction", so the id follows any rename of
        /// the class.
        /// </summary>
        public string Id => nameof(CloseProjectAction);

        public string Text => StringResources.CloseProjectAction_Name;

        public string TooltipText => StringResources.CloseProjectAction_Description;

        public Icon Icon => ImageResources.CloseProjectAction_Icon;

        public ActionSize Size => ActionSize.Medium;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Manager;

        public string TargetCommandBarSiteId => "ProjectsView";

        public string Category => StringResources.Category_ProjectManagement;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(CloseProjectAction);

        /// <summary>
        /// Returns an empty sequence rather than null.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    /// <summary>
    /// Default key combination Ctrl+Alt+F4. CanChangeShortcut in the metadata is true.
    /// </summary>
    [@Shortcut(Keys.Control | Keys.Alt | Keys.F4)]
    class CloseProjectAction : AbstractSelectedProjectAction
    {
        readonly IMessageService _messageService;
        readonly IEditorService _editorService;
        readonly IProjectManagementService _projectManagementService;

        /// <summary>
        /// The window, project management service and projects view service go to the base class.
        /// The same project management service is also kept here for closing.
        /// </summary>
        public CloseProjectAction(IStudioWindow window, IMessageService messageService, IEditorService editorService, IProjectManagementService projectManagementService, IProjectsViewService projectsViewService) : base(window, projectManagementService, projectsViewService)
        {
            _messageService = messageService;
            _editorService = editorService;
            _projectManagementService = projectManagementService;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Runs after the base initialization so that UpdateAction sees whatever state the base
            // has set up.
            UpdateAction();
        }

        public override void Execute()
        {
            // Asks a user a confirmation before closing projects
            Buttons result = _messageService.AskYesNoQuestion(StringResources.CloseProjectsAction_Question);

            // Any answer other than Yes leaves every project open.
            if (result == Buttons.Yes)
            {
                // Close Projects
                _projectManagementService.CloseProjects(Projects);
                // Runs after the close and takes an array snapshot of the same Projects
                // collection.
                _editorService.RemoveRecentDocumentsFromProjects(Projects.ToArray());
            }
        }

        protected override bool AreProjectsSupported(IProject[] projects)
        {
            // A null or empty selection is never supported.
            if (projects != null && projects.Any())
            {
                // Every project must be non-null, not disabled and not waiting for folder
                // migration. For example, three projects where one has MigrationNeeded give false.
                return projects.All(p => p != null && !p.IsProjectDisabled && p.FolderStructureMigration != FolderStructureMigrationStatus.MigrationNeeded);
            }

            return false;
        }
    }
}
