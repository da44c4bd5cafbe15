/*
 * Four more bookmark commands, each placed in the projects, files and editor bookmark ribbon
 * groups with its own priority value: 90, 80, 70 and 60. Two of them jump to the last segment,
 * either anywhere or within the current project. Their Enabled state is recomputed whenever the
 * shared BookmarksViewModel raises LastSegmentChanged, and for the project-scoped one also when
 * the current project changes. The other two open the configuration dialog or bring up the
 * bookmarks view part, and subscribe to nothing.
 */
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;
using System;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Plugins.Bookmarks
{
    [Action("Plugin.Bookmarks.GotoLastSegmentAnywhereAction",
        Icon = "bookmark_blue_next",
        Name = "GotoLastSegmentAnywhereAction_Name",
        Description = "GotoLastSegmentAnywhereAction_Description")]
    [ActionLayout(typeof(BookmarksProjectsRibbonGroup), 90, DisplayType.Large)]
    [ActionLayout(typeof(BookmarksFilesRibbonGroup), 90, DisplayType.Large)]
    [ActionLayout(typeof(BookmarksEditorRibbonGroup), 90, DisplayType.Large)]
    class GotoLastSegmentAnywhereAction : AbstractAction
    {
        public override void Initialize()
        {
            // Each change to the recorded last segment re-evaluates whether there is anywhere to
            // jump.
            BookmarksViewModel.Instance.LastSegmentChanged += (sender2, e2) => UpdateEnabled();

            // Sets the starting state, since no event has fired yet at initialization.
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            Enabled = BookmarksViewModel.Instance.HasLastSegment;

        }

        protected override void Execute()
        {
            BookmarksViewModel.Instance.GotoLastSegment();
        }
    }

    [Action("Plugin.Bookmarks.GotoLastSegmentInProjectAction",
        Icon = "bookmark_green_next",
        Name = "GotoLastSegmentInCurrentProjectAction_Name",
        Description = "GotoLastSegmentInCurrentProjectAction_Description")]
    [ActionLayout(typeof(BookmarksProjectsRibbonGroup), 80, DisplayType.Large)]
    [ActionLayout(typeof(BookmarksFilesRibbonGroup), 80, DisplayType.Large)]
    [ActionLayout(typeof(BookmarksEditorRibbonGroup), 80, DisplayType.Large)]

    class GotoLastSegmentInCurrentProjectAction : AbstractAction
    {
        public override void Initialize()
        {
            ProjectsController projController = TelvoDex.Application.GetController<ProjectsController>();
            // Switching projects changes whether the current project holds a last segment, so the
            // state is re-evaluated.
            projController.CurrentProjectChanged += (sender2, args2) => UpdateEnabled();

            // A new or removed last segment can also change availability for the current project.
            BookmarksViewModel.Instance.LastSegmentChanged += (sender2, e2) => UpdateEnabled();

            UpdateEnabled();

        }

        private void UpdateEnabled()
        {
            var currentProject = TelvoDex.Application.GetController<ProjectsController>().CurrentProject;

            // The null check short-circuits, so HasLastSegmentInProject is never called without a
            // project.
            Enabled = currentProject != null && BookmarksViewModel.Instance.HasLastSegmentInProject(currentProject);

        }

        protected override void Execute()
        {
            // The project is read again at execution time rather than cached, matching the one
            // UpdateEnabled last checked.
            var currentProject = TelvoDex.Application.GetController<ProjectsController>().CurrentProject;
            BookmarksViewModel.Instance.GotoLastSegment(currentProject);
        }
    }

    [Action("Plugin.Bookmarks.ConfigureBookmarksAction", 
        Icon = "bookmarks_preferences",
        Name = "ConfigureBookmarksAction_Name",
        Description = "ConfigureBookmarksAction_Description")]
    [ActionLayout(typeof(BookmarksProjectsRibbonGroup), 70, DisplayType.Large)]
    [ActionLayout(typeof(BookmarksFilesRibbonGroup), 70, DisplayType.Large)]
    [ActionLayout(typeof(BookmarksEditorRibbonGroup), 70, DisplayType.Large)]

    class ConfigureBookmarksAction : AbstractAction
    {
        /// <summary>
        /// No events to track, so nothing is set up here.
        /// </summary>
        public override void Initialize()
        {
        }

        protected override void Execute()
        {
            // The using block disposes the dialog once the modal call returns.
            using (var dlg = new ConfigureBookmarksDialog())
            {
                // The currently active form becomes the dialog's owner.
                dlg.ShowDialog(Form.ActiveForm);
            }
        }
    }

    [Action("Plugin.Bookmarks.ViewBookmarksAction",
        Icon = "bookmarks",
        Name = "ViewBookmarksAction_Name",
        Description = "ViewBookmarksAction_Description")]
    [ActionLayout(typeof(BookmarksProjectsRibbonGroup), 60, DisplayType.Large)]
    [ActionLayout(typeof(BookmarksFilesRibbonGroup), 60, DisplayType.Large)]
    [ActionLayout(typeof(BookmarksEditorRibbonGroup), 60, DisplayType.Large)]

    class ViewBookmarksAction : AbstractAction
    {
        public override void Initialize()
        {
        }
        protected override void Execute()
        {
            var editorController =
                 TelvoDex.Application.GetController<EditorController>();
            // The editor view is activated first, and only then the bookmarks view part.
            editorController.Activate();

            var pv = TelvoDex.Application.GetController<BookmarksViewPart>();

            pv.Activate();
        }
    }
  
}
