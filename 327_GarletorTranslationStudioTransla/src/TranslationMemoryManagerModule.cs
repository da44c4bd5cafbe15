using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Settings;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.TranslationMemory.Helpers;
using Garletor.TranslationStudio.TranslationMemoryManager.Actions;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;
using Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.Public;
using Garletor.TranslationStudio.TranslationMemoryManager.Repository;
using Garletor.TranslationStudio.TranslationMemoryManager.Settings;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using MideLix.API.TranslationResources.TranslationResults;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// Factory Object is responsible for /all/ object creation
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class TranslationMemoryManagerModule : IModule, IPublicExporterModule
	{
		/// <summary>
		/// Perform any needed registrations
		/// </summary>
		/// <param name="container">The dependency container to initialize</param>
		public void Initialize(IContainer container)
		{
			// This assembly is scanned by the RegisterAll calls at the end. Any IActionMetaData or
			// ISettingsPageCategoryMetadata type defined here is picked up without a per-type
			// line.
			var assembly = typeof(TranslationMemoryManagerModule).Assembly;

            // Dialog launching and the TU count license check are held as singletons, so every
            // consumer shares one instance and its state.
            container.Register<ITMManagementServiceDialogLauncher, TMManagementServiceDialogLauncher>(Lifestyle.Singleton);
			container.Register<ITuCountLicenseChecker, TuCountLicenseChecker>(Lifestyle.Singleton);

			// This must stay a singleton. StartServices starts one instance, and any other
			// resolution has to get that same started instance.
			container.Register<ITranslationMemoryManagementService, TranslationMemoryManagementService>(Lifestyle.Singleton);

			// The export wizard pages all share one TmExportSharedWizardData type. The job request
			// factory below turns that same data type into the export job.
			container.RegisterWizardPages<IWizardPageGenericViewModel<TmExportSharedWizardData>>(this);
			// No lifestyle is given here, so the container's default applies to the factory.
			container.Register<IJobRequestFactory<TmExportSharedWizardData>, ExportJobRequestFactory>();

			// One repository factory is shared by all callers.
			container.Register<ITranslationMemoryRepositoryFactory, TranslationMemoryRepositoryFactory>(Lifestyle.Singleton);

			// The listener and the conditions below take the container's default lifestyle. The
			// view registry is pinned as a singleton because it is also handed to plug-ins.
			container.Register<IActiveMaintenanceSessionListener, ActiveMaintenanceSessionListener>();
			container.Register<ITranslationMemoriesViewRegistry, TranslationMemoriesViewRegistry>(Lifestyle.Singleton);
			// The registry's converter of units to the public content model (315's; no other module registers it).
			container.Register<Garletor.TranslationResourcesApi.LiteBCM.Converters.ILiteBCMConverters, Garletor.TranslationResourcesApi.LiteBCM.Converters.LiteBCMConverters>(Lifestyle.Singleton);

			//condition

			container.Register<IActiveMaintenanceSessionCondition, Api.TranslationMemoryManager.Conditions.ActiveMaintenanceSessionCondition>();
			// Each enabling condition is registered against its own interface so actions can
			// resolve exactly the condition they depend on.
			container.Register<IHasEditableFiltersCondition, HasEditableFiltersCondition>();
			container.Register<IHasCurrentEditableFilterCondition, HasCurrentEditableFilterCondition>();
			container.Register<ICurrentFilterHasPendingChangesCondition, CurrentFilterHasPendingChangesCondition>();
			container.Register<ICanRevertCurrentFilterCondition, CanRevertCurrentFilterCondition>();
			container.Register<IActiveEditableMsHasPendingChangesCondition, ActiveEditableMsHasPendingChangesCondition>();
			container.Register<IActiveEditableMsHasSelectedRowsOrActiveTranslationUnitCondition, ActiveEditableMsHasSelectedRowsOrActiveTranslationUnitCondition>();
			container.Register<ISelectedRowsOrActiveTuAreInPendingChangeListCondition, Api.TranslationMemoryManager.Conditions.SelectedRowsOrActiveTuAreInPendingChangeListCondition>();
			container.Register<IActiveMsIsNotOnFirstPageCondition, ActiveMsIsNotOnFirstPageCondition>();
			container.Register<IActiveMsHasLastPageCondition, ActiveMsHasLastPageCondition>();
			container.Register<IActiveMsHasNextPageCondition, ActiveMsHasNextPageCondition>();
			container.Register<IActiveMsHasActiveTranslationUnitCondition, ActiveMsHasActiveTranslationUnitCondition>();
			container.Register<IActiveTuIsInPendingChangeListCondition, ActiveTuIsInPendingChangeListCondition>();


			//view
			container.AppendCollection<IView, TranslationMemoryManagerView>(Lifestyle.Singleton);

			// View parts are transient and go in a disposable collection. Each resolution builds a
			// fresh part, and the container keeps track of it so it can be disposed.
			container.AppendDisposableCollection<IViewPart, FilterSearchViewPart>(Lifestyle.Transient);
			container.AppendDisposableCollection<IViewPart, FieldValuesViewPart>(Lifestyle.Transient);

			// Metadata entries are appended separately from the parts themselves, one per view
			// part above. A new part needs both a part and a metadata line.
			container.AppendCollection<IViewPartMetadata, FilterSearchViewPartMetadata>();
			container.AppendCollection<IViewPartMetadata, FieldValuesViewPartMetadata>();

			//actions

			container.AppendCollection<IAction, AddFilterAction>();
			container.AppendCollection<IAction, AlignTranslatedDocumentsAction>();
			container.AppendCollection<IAction, AlignTranslatedDocumentsContextAction>();
#if TM_EXPLORER_PROJECT_TMS
			container.AppendCollection<IAction, AlignTranslatedDocumentsSelectedFolderAction>();
#endif
			container.AppendCollection<IAction, AlignTranslatedDocumentsToActiveMaintenanceSessionAction>();
			container.AppendCollection<IAction, ApplyFilterAction>();
			container.AppendCollection<IAction, BatchDeleteAction>();
			container.AppendCollection<IAction, BatchEditAction>();
			container.AppendCollection<IAction, CommitChangesAction>();
			container.AppendCollection<IAction, CommitChangesAndClearSearchAction>();
			container.AppendCollection<IAction, DeleteFilterAction>();
			container.AppendCollection<IAction, DeleteServerBasedLanguageDirectionAction>();
			container.AppendCollection<IAction, DeleteServerBasedTranslationMemoryAction>();
			container.AppendCollection<IAction, DeleteTranslationUnitAction>();
			container.AppendCollection<IAction, DiscardChangesToTranslationUnitAction>();
			container.AppendCollection<IAction, ExportFiltersToFileAction>();
			container.AppendCollection<IAction, ImportFiltersFromFileAction>();
			container.AppendCollection<IAction, SetTagIdTagDisplayModeAction>();
			container.AppendCollection<IAction, SetNoTextTagDisplayModeAction>();
			container.AppendCollection<IAction, NewLanguageResourceGroupAction>();
			container.AppendCollection<IAction, NewServerBasedTranslationMemoryAction>();
			container.AppendCollection<IAction, NewTranslationMemoryAction>();
			container.AppendCollection<IAction, NewTranslationMemoryFromAction>();
			container.AppendCollection<IAction, NewTranslationMemoryFromAction2>();
			container.AppendCollection<IAction, NewServerBasedTranslationMemoryFromAction>();
			container.AppendCollection<IAction, NewServerBasedTranslationMemoryFromAction2>();
			container.AppendCollection<IAction, OpenLanguageResourceGroupAction>();
			container.AppendCollection<IAction, OpenMaintenanceSessionAction>();
			container.AppendCollection<IAction, OpenServerBasedTranslationMemoryAction>();
			container.AppendCollection<IAction, OpenTranslationMemoryAction>();
			container.AppendCollection<IAction, RefreshServerBasedTranslationMemoryAction>();
			container.AppendCollection<IAction, RemoveManagementObjectAction>();
			container.AppendCollection<IAction, RevertToSavedFilterAction>();
			container.AppendCollection<IAction, SaveFilterAction>();
			container.AppendCollection<IAction, SearchFirstPageAction>();
			container.AppendCollection<IAction, SearchLastPageAction>();
			container.AppendCollection<IAction, SearchNextPageAction>();
			container.AppendCollection<IAction, SearchPreviousPageAction>();
			container.AppendCollection<IAction, ShowMaintenanceWhitespaceCharactersAction>();
			container.AppendCollection<IAction, ShowManagementObjectPropertiesAction>();
			container.AppendCollection<IAction, ShowPropertiesOfActiveMaintenanceSessionAction>();


			// Context-menu variants are separate action types from the main commands above, so
			// each needs its own entry.
			container.AppendCollection<IAction, NewTranslationMemoryContextMenuAction>();
			container.AppendCollection<IAction, RemoveAllTranslationMemoriesContextMenuAction>();
			container.AppendCollection<IAction, OpenTranslationMemoryContextMenuAction>();
			container.AppendCollection<IAction, NewLanguageResourceGroupContextMenuAction>();
			container.AppendCollection<IAction, OpenLanguageResourceGroupContextMenuAction>();
			container.AppendCollection<IAction, NewServerBasedTranslationMemoryContextMenuAction>();
			container.AppendCollection<IAction, OpenServerBasedTranslationMemoryContextMenuAction>();
			container.AppendCollection<IAction, TranslationMemoryExportAction>();
			container.AppendCollection<IAction, TranslationMemoryImportAction>();

			// This action is registered with the same default lifestyle as the other actions.
			container.AppendCollection<IAction, UpgradeTranslationMemoryFromAction>();

			//settings
			container.AppendDisposableCollection<ISettingsPageCategory, MaintenanceSettingsPageCategory>(Lifestyle.Transient);

			// Register all ActionMetaData items
			container.RegisterAll<IActionMetaData>(assembly);

			// Register all settings page category metadata items
			container.RegisterAll<ISettingsPageCategoryMetadata>(assembly);
		}

        /// <summary>
        /// Minimum API functionality
        /// </summary>
        /// <param name="container">The dependency container to initialize</param>
        public void MinimumAPIFunctionality(IContainer container)
		{
        }

        /// <summary>
        /// Register Studio public interfaces
        /// </summary>
        /// <param name="internalContainer">Internal Studio dependency container</param>
        /// <param name="pluginContainer">Public Studio dependency container</param>
        public void RegisterPublicTypes(IContainer internalContainer, IPluginContainer pluginContainer)
		{
			// Plug-ins are given a factory that resolves from the internal container, not a
			// separate registration. Both sides therefore share the one singleton registry, and
			// views a plug-in adds through it are the same views the internal code sees.
			// Resolution is deferred until a plug-in first asks for the registry.
			pluginContainer.Register<ITranslationMemoriesViewRegistry>(() => internalContainer.GetInstance<ITranslationMemoriesViewRegistry>(), MideLix.API.Lifestyle.Singleton);
		}

        /// <summary>
        /// Final functions to start services after all registrations
        /// </summary>
        /// <param name="container">The dependency container to initialize</param>
        public void StartServices(IContainer container)
        {
            // The service is resolved here only after every module's Initialize has run, so its
            // singleton dependencies are already registered. The same singleton instance is used
            // for the registration and the Start call below.
            var translationMemoryManagementService = container.GetInstance<ITranslationMemoryManagementService>();
            // Register Service
            GlobalServices.Context.RegisterService(translationMemoryManagementService);
            // Force start of Service
            translationMemoryManagementService.Start();
        }
    }
}
