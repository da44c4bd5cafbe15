using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.Packaging.Convertors;
using Garletor.TranslationStudio.Packaging.Actions;
using Garletor.TranslationStudio.Packaging.Helpers;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Packaging.PackageImport;
using Garletor.TranslationStudio.Packaging.ProjectPackageCreation;
using Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard;
using Garletor.TranslationStudio.Packaging.ReturnPackageCreation;
using Garletor.TranslationStudio.Packaging.TaskHistory;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Packaging
{
	/// <summary>
	/// The packaging part of the translation environment: the package convertors the plug-ins
	/// offer and the file filters of the open package dialog, the project package actions of the
	/// projects and files views and what they run, and the project package wizard's service, and the files view's task history part.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class PackagingModule : IModule
	{
		public void Initialize(IContainer container)
		{
			// The actions' metadata and the menu separators of this assembly are found by scanning it.
			var assembly = typeof(PackagingModule).Assembly;

			MinimumAPIFunctionality(container);

			container.Register<IOpenPackageFileFiltersProvider, OpenPackageFileFiltersProvider>(Lifestyle.Singleton);
			container.Register<ICreateProjectPackageHelper, CreateProjectPackageHelper>(Lifestyle.Singleton);

			container.AppendCollection<IAction, CreateProjectPackageFromProjectAction>();
			container.AppendCollection<IAction, CreateProjectPackageFromFilesAction>();
			container.AppendCollection<IAction, ManageManualTaskTemplatesAction>();

			// The project package wizard that 325's create project package operation opens, after the validator's checks:
			// its data, pages, job factory, dialogs and backend service.
			container.Register<IProjectPackageValidator, ProjectPackageValidator>(Lifestyle.Singleton);
			container.Register<ICreateProjectPackageWizardDataBuilder, CreateProjectPackageWizardDataBuilder>(Lifestyle.Singleton);
			container.Register<ICreatePackageWizardPresenter, CreatePackageWizardPresenter>(Lifestyle.Transient);
			container.Register<IJobRequestFactory<ICreateProjectPackageWizardData>, ProjectPackageCreationJobRequestFactory>(Lifestyle.Transient);
			container.Register<IPackageCreationDialogWrapper, PackageCreationDialogWrapper>(Lifestyle.Transient);
			container.Register<ICreatePackageWizardService, CreatePackageWizardService>(Lifestyle.Transient);
			container.RegisterWizardPages<IWizardPageGenericViewModel<ICreateProjectPackageWizardData>>(this);
			container.Register<IOpenPackageWizardBuilder, OpenPackageWizardBuilder>(Lifestyle.Singleton);
			container.Register<IUIPackageOpener, UIPackageOpener>(Lifestyle.Singleton);
			container.AppendCollection<IAction, OpenPackageAction>();
			container.Register<ICreateReturnPackageWizardDataBuilder, CreateReturnPackageWizardDataBuilder>(Lifestyle.Singleton);
			container.Register<ICreateReturnPackageWizardFactoryBuilder, CreateReturnPackageWizardFactoryBuilder>(Lifestyle.Singleton);
			container.Register<IReturnPackageWizardPresenter, ReturnPackageWizardPresenter>(Lifestyle.Singleton);
			container.Register<IReturnPackageHelper, ReturnPackageHelper>(Lifestyle.Singleton);
			container.AppendCollection<IAction, CreateReturnPackageFromProjectAction>();
			container.AppendCollection<IAction, CreateReturnPackageFromFilesAction>();

			// The files view's task history part.
			container.AppendDisposableCollection<IViewPart, FileTaskHistoryViewPart>(Lifestyle.Singleton);
			container.AppendCollection<IViewPartMetadata, FileTaskHistoryViewPartMetadata>();

			// The project manager's open package and create return package commands.
			container.RegisterAll<IManagerCommand>(assembly, Lifestyle.Transient);

			container.RegisterAll<IActionMetaData>(assembly);
			container.RegisterAll<IPluginSeparator>(assembly);
		}

		/// <summary>
		/// The package convertors are read from the plug-ins once and shared.
		/// </summary>
		public void MinimumAPIFunctionality(IContainer container)
		{
			container.Register<IPackageConvertorManager, PackageConvertorManager>(Lifestyle.Singleton);
		}

		public void StartServices(IContainer container)
		{
		}
	}
}
