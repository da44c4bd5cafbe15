using System;
using System.IO;
using System.Threading;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager;
using Moq;
using Xunit;

namespace Garletor.TranslationMemoryManager.Tests
{
	/// <summary>
	/// The platform as the program starts it (its job service, which the program's bootstrapper publishes) with the
	/// translation memory manager's module, started once; the user's data (the manager's repository) in a folder of
	/// the tests' own.
	/// </summary>
	internal static class ManagerPlatform
	{
		private static readonly Lazy<IContainer> Started = new Lazy<IContainer>(Start);

		public static IContainer Container => Started.Value;

		public static ITranslationMemoryManagementService Service => Container.GetInstance<ITranslationMemoryManagementService>();

		public static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "TranslationMemoryManagerTests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		private static IContainer Start()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", NewFolder());
			// The plug-in manifests go beside the program's assemblies as the test runner loads them (its shadow
			// copies), where the platform looks for the installed plug-ins.
			string plugins = Path.Combine(Path.GetDirectoryName(typeof(Garletor.Versioning.StudioVersionService).Assembly.Location), "Plugins");
			string manifests = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins");
			Directory.CreateDirectory(plugins);
			if (!string.Equals(Path.GetFullPath(plugins), Path.GetFullPath(manifests)))
			{
				foreach (string manifest in Directory.GetFiles(manifests))
				{
					File.Copy(manifest, Path.Combine(plugins, Path.GetFileName(manifest)), true);
				}
			}
			var container = new SimpleInjectorContainerWrapper();
			new PlatformModule().Initialize(container);
			// The server connection, whose translation memory client the server memories' wizards go through (signed in
			// with the credentials kept for a server, as a program without windows does).
			new Garletor.Desktop.Platform.ServerConnectionPlugin.ServerConnectionPluginModule().MinimumAPIFunctionality(container);
			var module = new TranslationMemoryManagerModule();
			module.Initialize(container);
			// The main window's form, which the program's bootstrapper registers: the manager's dialog launcher owns its
			// wizards by the main window, which the tests don't show.
			container.Register(() => new Mock<Garletor.Desktop.Platform.InternalUI.IStudioWindowForm>().Object, Lifestyle.Singleton);
			// The program's telemetry, which the window's actions report to (the tests send none).
			container.Register(() => new Mock<ITelemetryService>().Object, Lifestyle.Singleton);
			// The user interface factory of the window's command bars, which the tests don't build.
			container.Register(() => new Mock<Garletor.Desktop.Platform.InternalUI.IInternalUIFactory>().Object, Lifestyle.Singleton);
			// The default file type manager, which the project management module registers in the program.
			// Its file types are read here, at the start, not inside the first job that asks for them.
			var defaultFilterManagerProvider = new DefaultFilterManagerProvider();
			container.Register<IDefaultFilterManagerProvider>(() => defaultFilterManagerProvider, Lifestyle.Singleton);
			// The translation provider service, which 318's module registers in the program (the setup pages that take it
			// come from the container).
			var translationProviderService = new Mock<Garletor.TranslationStudio.Api.TranslationMemory.ITranslationProviderService>().Object;
			container.Register(() => translationProviderService, Lifestyle.Singleton);
			// The wizard builder, which the program's Windows Forms module registers (the tests show no wizard).
			container.Register(() => new Mock<Garletor.Platform.UI.Wizard.Framework.IWizardBuilder>().Object);
			// The converter of units to the content model, which the best match service's module registers in the program.
			container.Register<Garletor.BestMatchService.TranslationProvider.Converters.IBCMConverter, Garletor.BestMatchService.TranslationProvider.Converters.BCMConverter>(Lifestyle.Singleton);
			StudioPluginManager.SetPluginRegistryAtAPI(container);
			GlobalServices.Context.RegisterService(container.GetInstance<IJobService>());
			// The program's message service, which its bootstrapper hands to the global services (the tests answer none).
			GlobalServices.Context.RegisterService(new Mock<IMessageService>().Object, typeof(IMessageService));
			// The translation provider service the memories' setup pages ask for the credentials of protected memories
			// (the tests' memories have none).
			GlobalServices.Context.RegisterService(translationProviderService);
			module.StartServices(container);
			// The program's main window, whose services the wizards' memory picker asks for.
			StudioPlatform.Studio = Mock.Of<IStudio>(studio => studio.ActiveWindow == Mock.Of<IStudioWindow>(window => window.ServiceContext == GlobalServices.Context));
			return container;
		}

		/// <summary>
		/// Runs the requests as a wizard's job page does and waits for the job; its end is reported on the thread
		/// that started it, as on the program's window thread.
		/// </summary>
		public static IJob Run(string name, params IJobRequest[] requests)
		{
			IJob job = Container.GetInstance<IJobService>().ScheduleCompoundJob(name, requests);
			WaitUntil(() => job.IsFinished);
			return job;
		}

		/// <summary>
		/// Starts the wizard's job page on the data as the wizard does when the user gets to it, and waits for its job.
		/// </summary>
		public static IJob RunPage<TData>(AbstractJobWizardPage<TData> page, TData data) where TData : IWizardData
		{
			page.Init(new PageSite<TData>(data));
			IJob job = page.Start(Container.GetInstance<IJobService>());
			WaitUntil(() => job.IsFinished);
			return job;
		}

		/// <summary>
		/// Shows the wizard page on the data as the wizard does, lets the user fill its control, and leaves it with Next;
		/// what Next answers.
		/// </summary>
		public static bool ShowAndLeavePage<TData>(AbstractWizardPage<TData> page, TData data, Action<IWizardControl> userInput = null) where TData : IWizardData
		{
			page.Init(new PageSite<TData>(data));
			IWizardControl control = page.GetControl();
			page.OnShow(true, false);
			userInput?.Invoke(control);
			return page.OnNext();
		}

		public static void WaitUntil(Func<bool> condition)
		{
			for (int i = 0; i < 1200 && !condition(); i++)
			{
				System.Windows.Forms.Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.True(condition());
		}

		/// <summary>A wizard page's place in a wizard: what it knows of the wizard is the data the pages share.</summary>
		private class PageSite<TData> : IWizardPageSite<TData> where TData : IWizardData
		{
			public PageSite(TData data)
			{
				Data = data;
			}

			public IWizard<TData> Wizard => null;

			public TData Data { get; }

			public IWizardPageReference<TData> WizardPageReference => null;

			public void UpdatePageState()
			{
			}

			public void Cancel()
			{
			}
		}

		/// <summary>
		/// The file types the installed plug-ins (bin/Plugins) declare, as the default project template has them.
		/// </summary>
		private class DefaultFilterManagerProvider : IDefaultFilterManagerProvider
		{
			public IFileTypeManager DefaultFilterManager { get; } = InstalledFileTypes();

			private static IFileTypeManager InstalledFileTypes()
			{
				IPluginRegistry registry = PluginManager.DefaultPluginRegistry;
				PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Garletor.Tests.Programs.Bin));
				try
				{
					return DefaultFileTypeManager.CreateInstance(true);
				}
				finally
				{
					PluginManager.DefaultPluginRegistry = registry;
				}
			}
		}
	}
}
