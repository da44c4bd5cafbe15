using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Settings;
using Garletor.Platform.UI.UserAccount;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.TranslationProvider;
using Garletor.TranslationStudio.UI.AccoutMenu;
using Garletor.TranslationStudio.UI.Start.RSS;
using Garletor.TranslationStudio.UI.Start.Settings;
using Garletor.TranslationStudio.UI.Start.Splash;
using Garletor.TranslationStudio.UI.UserProfile;

namespace Garletor.TranslationStudio.UI
{
	/// <summary>
	/// The translation environment's own user interface: the start view, the about, shortcuts, user
	/// profile and tool launching actions, the start settings, the news feed and the account page of
	/// the application menu.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class UIModule : IModule
	{
		public void Initialize(IContainer container)
		{
			var assembly = typeof(UIModule).Assembly;

			container.AutoRegisterWindows(this);
			// Each action's metadata names the action's type, which the container makes when the
			// action is first used.
			container.RegisterAll<IActionMetaData>(assembly);
			container.RegisterAll<ISettingsPageCategoryMetadata>(assembly);
			container.AppendDisposableCollection<ISettingsPageCategory, StartSettingsPageCategory>(Lifestyle.Transient);

			container.AppendCollection<IView, SimpleStartView>(Lifestyle.Singleton);
			container.Register<IWelcomeHomeCommandBarBuilder, WelcomeHomeRibbon>(Lifestyle.Singleton);
			container.AppendCollection<IViewPartMetadata, WelcomeViewPartMetadata>();
			container.Register<IWelcomeProxy, WelcomeProxy>(Lifestyle.Singleton);
			container.Register<IChosenFileCollection, ChosenFileCollection>(Lifestyle.Singleton);
			container.Register<IProjectWizardPresenter, ProjectWizardPresenter>(Lifestyle.Singleton);

			// One news feed and one feed reader serve the start page and the account page.
			container.Register<IRssFeedInfo, RssFeedInfo>(Lifestyle.Singleton);
			container.RegisterDisposable<IRssFeedWrapper, RssFeedWrapper>(Lifestyle.Singleton);
			container.Register<IRssService, RssService>(Lifestyle.Singleton);

			container.Register<IUserProfileWizardService, UserProfileWizardService>();
			container.Register<IUserProfileSaveFileDialogFactory, UserProfileSaveFileDialogFactory>(Lifestyle.Singleton);

			// The stored credentials of the translation providers, which the common layer's provider
			// service reads when it starts.
			container.Register<ITranslationProviderCredentialStore>(() => new TranslationProviderCredentialStore(), Lifestyle.Singleton);

			container.Register<IAccountMenuControlFactory, AccountMenuControlFactory>(Lifestyle.Singleton);
			container.Register<IAccountMenuViewModel, AccountMenuViewModel>(Lifestyle.Singleton);
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		/// <summary>
		/// The news service waits for the licence to be found active before it reads the feed.
		/// </summary>
		public void StartServices(IContainer container)
		{
			container.GetInstance<IRssService>().RegisterToStartUpEvent();
		}
	}
}
