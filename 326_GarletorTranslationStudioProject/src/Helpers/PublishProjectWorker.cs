/*
 * Starts the publish-project wizard for a single selected project. PublishProject repeats the
 * CanPublishProject check, closes that project's open translatable documents, then configures and
 * builds a two-page wizard seeded with shared data from CreatePublishProjectWizardData. The wizard
 * is shown as a modal dialog.
 */
using System;
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Helpers
{
    public class PublishProjectWorker : IPublishProjectWorker
    {
        private readonly IWizardBuilder _wizardBuilder;
        private readonly IIconsProvider _iconsProvider;
        private readonly IEditorService _editorService;
        public PublishProjectWorker(IWizardBuilder wizardBuilder,
            IIconsProvider iconsProvider,
            IEditorService editorService)
        {
            _wizardBuilder = wizardBuilder;
            _iconsProvider = iconsProvider;
            _editorService = editorService;
        }
        public bool CanPublishProject(IList<IProject> projects)
        {
            // Exactly one non-null project is needed, so an empty, multi-item or null list
            // disables publishing.
            if (projects == null || projects.Count != 1 || projects[0] == null)
                return false;

            var selectedProject = projects[0];
            // The project must allow the publish operation and the license flag must also hold.
            return selectedProject.AllowsOperation("StudioPublishProjectOperation") && LicenseUtils.AllowPublishProject;
        }

        public void PublishProject(IList<IProject> projects)
        {
            if (!CanPublishProject(projects)) return;

            // If any document cannot be closed, the wizard is not opened.
            if (!CloseAllDocuments(projects[0])) return;


            var configuration = new WizardConfiguration
            {
                Id = "PublishProjectWizard",
                MinWidth = 640,
                MinHeight = 480,
                Width = 800,
                Height = 600,
                Title = StringResources.PublishProjectWizard_Title,
                PageIconFallback = (System.Windows.Media.DrawingImage)_iconsProvider.ServerProjectActionsIcons[ActionNames.ServerProjectPublishProject.ToString()],
                WindowIcon = (System.Windows.Media.DrawingImage)_iconsProvider.ServerProjectActionsIcons[ActionNames.ServerProjectPublishProject.ToString()]
            };
            // Pages appear in the order added: the server location page first, then the publish
            // job page.
            _wizardBuilder.SetConfiguration(configuration)
                .SetHeaderType(WizardHeaderType.Advanced)
                .AddPage<ServerLocationWizardPageView, ServerLocationViewModel>()
                .AddJobPage<PublishProjectJobViewModel>();


            var wizard = _wizardBuilder.Build<IPublishProjectSharedWizardData, IPublishProjectWizardService>(CreatePublishProjectWizardData(projects[0]));
            wizard.ShowDialog();
        }

        private bool CloseAllDocuments(IProject project)
        {
            // Documents are matched by project Guid, so only this project's translatable documents
            // are closed.
            return _editorService.CloseAllDocuments(document =>
                document is ITranslatableDocument doc && doc.Descriptor.Project.Guid == project.Guid, true);
        }

        private IPublishProjectSharedWizardData CreatePublishProjectWizardData(IProject project)
        {
            var wizardData = new PublishProjectSharedWizardData { Project = project };

            // Server address and organization path are filled in only when the project already has
            // a publish operation with a server URI. Otherwise they stay unset for the user to
            // enter.
            if (project.PublishProjectOperation != null && project.PublishProjectOperation.ServerUri != null)
            {
                wizardData.ServerUri = project.PublishProjectOperation.UnqualifiedServerUri;
                wizardData.OrganizationPath = project.PublishProjectOperation.OrganizationPath;
            }

            return wizardData;
        }
    }
}
