/*
 * Describes and implements the command for creating a new translation project.
 * NewProjectActionMetaData supplies the command's id, resource text, tooltip and icon, its large
 * size, its category and a single ribbon location, and names NewProjectAction through ActionType.
 * NewProjectAction receives the studio window and the project management service through its
 * constructor. When it executes, it builds a NewProjectCommand around that service and passes the
 * command's execution to the studio window's BeginInvoke rather than calling it inline.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.Commands;
using Action = Garletor.Desktop.Platform.CommandBars.AbstractAction;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    /// <summary>
    /// Every property reads from a constant or a resource class, so each call returns the same
    /// value. Locations is the only stored property, and the constructor sets it once.
    /// </summary>
    internal class NewProjectActionMetaData : IActionMetaData
    {
        public string Id
        {
            get
            {
                return "NewProjectAction";
            }
        }

        public string Text
        {
            get
            {
                return StringResources.NewProjectAction_Name;
            }
        }

        public string TooltipText
        {
            get
            {
                return StringResources.NewProjectAction_Description;
            }
        }

        public Icon Icon
        {
            get
            {
                return ImageResources.NewProjectAction_Icon;
            }
        }

        public ActionSize Size
        {
            get
            {
                return ActionSize.Large;
            }
        }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get
            {
                return PluginTargetCommandBarSiteType.CommandBarSite;
            }
        }

        public string TargetCommandBarSiteId
        {
            get { return string.Empty; }
        }

        public string Category
        {
            get
            {
                return StringResources.Category_ProjectManagement;
            }
        }

        /// <summary>
        /// Lets users rebind the Ctrl+N default that the Shortcut attribute on NewProjectAction
        /// declares.
        /// </summary>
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

        /// <summary>
        /// Ties this metadata to NewProjectAction; the shortcut and licensing attributes are
        /// declared on that class, not here.
        /// </summary>
        public Type ActionType
        {
            get
            {
                return typeof(NewProjectAction);
            }
        }

        public IEnumerable<IActionLocation> Locations
        {
            get;
            private set;
        }

        /// <summary>
        /// Builds a one-element list that places the command at a slash-separated ribbon path, the
        /// home ribbon followed by its New menu group.
        /// </summary>
        public NewProjectActionMetaData()
        {
            var locations = new List<IActionLocation>
            {
                new RibbonGroupLocation {Path = $@"TranslationStudio.HomeRibbon/TranslationStudio.File.NewMenu"}
            };

            Locations = locations;
        }
    }

    /// <summary>
    /// Declares Ctrl+N as the default shortcut and ties the action to the feature name
    /// AllowProjectCreation.
    /// </summary>
    [Shortcut(Keys.Control | Keys.N)]
    [LicensedFeature("AllowProjectCreation")]
    internal class NewProjectAction : Action
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IProjectManagementService _projectManagementService;

        public NewProjectAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService)
        {
            _studioWindow = studioWindow;
            _projectManagementService = projectManagementService;
        }

        /// <summary>
        /// Creates a fresh NewProjectCommand on each execution, so no command state carries over
        /// from earlier runs.
        /// </summary>
        public override void Execute()
        {
            var newProjectCommand = new NewProjectCommand(_projectManagementService);

            // The command runs inside a delegate handed to the studio window's BeginInvoke, not
            // through a direct call from Execute.
            _studioWindow.BeginInvoke(new System.Action(() =>
            {
                // The command receives a null parameter; everything it uses comes from the service
                // given at construction.
                newProjectCommand.Execute(null);

            }));
        }
    }
}
