using System.Diagnostics.CodeAnalysis;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Actions.Conditions;
using Garletor.TranslationStudio.ProjectServerPlugin.Service;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationResourcesApi.Credentials;
using Garletor.TranslationResourcesApi.TM;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.Helpers;
using Garletor.TranslationStudio.ProjectServerPlugin.Helpers;
using Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard;
using Garletor.TranslationStudio.ProjectServerPlugin.TranslationMemory;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
    [ExcludeFromCodeCoverage]
    public class ProjectServerModule : IModule
    {
        public void Initialize(IContainer container)
        {
            var assembly = typeof(ProjectServerModule).Assembly;

            container.AutoRegisterWindows(this);

            container.RegisterAll<ICommandLineProcessor>(assembly);
            // Picks up every startup action in this assembly, including
            // ProjectServerStartupExtension, which adds the status bar labels.
            container.RegisterAll<IStudioStartupAction>(assembly);
            container.Register<IOpenServerProjectWizardFactory, OpenServerProjectWizardFactory>(Lifestyle.Singleton);

            container.Register<ICheckInWorker, CheckInWorker>(Lifestyle.Singleton);
            container.Register<ICheckOutWorker, CheckOutWorker>(Lifestyle.Singleton);
            container.Register<ICancelCheckOutWorker, CancelCheckOutWorker>(Lifestyle.Singleton);
            container.Register<IForceCheckInWorker, ForceCheckInWorker>(Lifestyle.Singleton);
            container.Register<IUndoCheckOutWorker, UndoCheckOutWorker>(Lifestyle.Singleton);
            container.Register<ISelectedGetSpecificFileCondition, SelectedGetSpecificFileCondition>(Lifestyle.Singleton);
            container.Register<ISelectedCancelCheckOutCondition, SelectedCancelCheckOutCondition>(Lifestyle.Singleton);
            container.Register<ISelectedFileCanBeAssignedCondition, SelectedFileCanBeAssignedCondition>(Lifestyle.Singleton);
            container.Register<ISelectedCheckOutFileCondition, SelectedCheckOutFileCondition>(Lifestyle.Singleton);
            container.Register<ISelectedGetLatestFileCondition, SelectedGetLatestFileCondition>(Lifestyle.Singleton);
            container.Register<ISelectedUndoCheckOutCondition, SelectedUndoCheckOutCondition>(Lifestyle.Singleton);
            container.Register<IGetSpecificFileVersionWorker, GetSpecificFileVersionWorker>(Lifestyle.Singleton);
            container.Register<ISelectedCheckInFileCondition, SelectedCheckInFileCondition>(Lifestyle.Singleton);
            container.Register<ISelectedForceCheckInFileCondition, SelectedForceCheckInFileCondition>(Lifestyle.Singleton);
            container.Register<IGetLatestVersionWorker, GetLatestVersionWorker>(Lifestyle.Singleton);
            container.RegisterAll<IManagerCommand>(assembly, Lifestyle.Singleton);
            container.RegisterAll<IManagerFileMenuBarCommand>(assembly, Lifestyle.Singleton);

            container.Register<IProjectServerAssignmentService, ProjectServerAssignmentService>(Lifestyle.Singleton);
            container.Register<IProjectPhasesService, ProjectPhasesService>(Lifestyle.Singleton);

            // The files view's rows of a server project: 025's grid item strategy takes this factory for the projects it
            // is for and makes a local one for the others. OTHER_VERSIONS (the csproj's and README's notes, below): the
            // identity cache credential store, in no part; the multi-memory language direction, over a server memory
            // client with searches across memories, which 266's has not.
            container.Register<IFileDataGridItemFactory, ServerProjectFileDataGridItemFactory>(Lifestyle.Singleton);

            // The details of a server project (ProjectType.Server), beside 025's local project details: 025's strategy takes
            // the first factory of the collection that supports the project, and the local one supports only local and
            // in-place projects.
            container.AppendCollection<Garletor.TranslationStudio.Common.Interfaces.IProjectDetailsProviderFactory, ServerProjectDetailsProviderFactory>();

            // Transient, unlike the singleton workers around it: each resolve gives a new builder,
            // so nothing kept in one instance is seen by another.
            container.Register<ITranslationProviderServerBuilder, TranslationProviderServerBuilder>(Lifestyle.Transient);
            container.Register<IAssignUsersToPhaseViewModelBuilder, AssignUsersToPhaseViewModelBuilder>(Lifestyle.Singleton);
            container.Register<IProjectServerSynchronizer, ProjectServerSynchronizer>(Lifestyle.Singleton);


            //publish project wizard related
            container.Register<IJobRequestFactory<IPublishProjectSharedWizardData>, PublishProjectJobRequestFactory>();
            // Transient, so each resolve of the publish wizard service gets a fresh instance
            // rather than one left over from an earlier run.
            container.Register<IPublishProjectWizardService, PublishProjectWizardService>(Lifestyle.Transient);
            container.RegisterWizardPages<IWizardPageGenericViewModel<IPublishProjectSharedWizardData>>(this);

            container.RegisterAll<IPluginSeparator>(assembly);
            container.RegisterAll<IAction>(assembly);
            container.RegisterAll<IActionMetaData>(assembly);
            container.Register<IServerProjectService, ServerProjectService>(Lifestyle.Singleton);

            container.Register<IPublishProjectWorker, PublishProjectWorker>(Lifestyle.Singleton);
            container.Register<IUnpublishProjectWorker, UnpublishProjectWorker>(Lifestyle.Singleton);

            // Runs after every registration above. It is public, so these translation memory,
            // credential and client registrations can also be made by calling it directly.
            MinimumAPIFunctionality(container);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
            // These factories and the credential store go in through AppendCollection, not
            // Register. They join a collection for their interface instead of being its single
            // implementation.
            container.AppendCollection<ITranslationProviderFactory, ServerBasedTranslationMemoryFactory>(Lifestyle.Singleton);

			container.Register<IProjectServerCommuteClientFactory, ProjectServerCommuteClientFactory>(Lifestyle.Singleton);
#if OTHER_VERSIONS
            container.AppendCollection<ICredentialStore, IdentityInfoCacheCredentialStore>(Lifestyle.Singleton);
            container.AppendCollection<IMultiTmLanguageDirectionFactory, MultiTmLanguageDirectionFactory>(Lifestyle.Singleton);
#endif
        }

        /// <summary>
        /// Nothing to start here; all registration is done in Initialize.
        /// </summary>
        public void StartServices(IContainer container)
        {

        }
    }
}
