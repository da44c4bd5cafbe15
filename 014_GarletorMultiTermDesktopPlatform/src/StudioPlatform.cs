using System.Collections.Generic;
using System.Threading;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.MultiTerm.Desktop.Platform.Implementation.PluginManagement;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Services;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// Provides access to the Studio platform instance.
	/// This class is the starting point to any Studio plugin.
	/// </summary>
	public static class StudioPlatform
	{
		/// <summary>
		/// Runs once, on the first use of any member of this class. The field initializers,
		/// including the splash screen, have already run by then. Only the thread that triggers it
		/// gets the UI culture.
		/// </summary>
		static StudioPlatform()
		{
			Thread.CurrentThread.CurrentUICulture = UserInterfaceOptions.UILanguage;
		}

		/// <summary>
		/// Gets a value indicating whether Studio is initialized.
		/// This property does not initialize Studio.
		/// </summary>
		public static bool IsInitialized
		{
			get { return _studio != null; }
		}

		/// <summary>
		/// Gets a value indicating whether Studio is running.
		/// This property does not initialize Studio.
		/// </summary>
		public static bool IsRunning
		{
			// False while no instance exists, so checking never creates one.
			get { return IsInitialized ? Studio.IsRunning : false; }
		}

		/// <summary>
		/// Gets the Studio platform instance.
		/// </summary>
		public static IStudio Studio
		{
			// The first read creates an instance with no product and no state handler.
			get { return _studio ?? ( _studio = CreateStudio( null, null ) ); }
		}

		/// <summary>
		/// Creates the Studio platform instance.
		/// This method is only needed when Studio is included as an application framework is a product application.
		/// </summary>
		/// <param name="product">The product info.</param>
		/// <param name="pluginStateHandler">The plug-in state handler.</param>
		public static IStudio CreateStudio( IProduct product, IPluginStateHandler pluginStateHandler )
		{
			// Every call builds a new instance and replaces the stored one, so later reads of
			// Studio return the last one created. Plug-in loading progress goes to the shared
			// splash screen.
			return _studio = new Studio( product, new PluginLoaderService( pluginStateHandler, new PluginLoaderOutput( SplashScreen, GlobalServices.MessageService ) ) );
		}

		/// <summary>
		/// Gets the splash screen instance.
		/// Use this property to report progress during startup.
		/// </summary>
		public static ISplashScreen SplashScreen
		{
			get { return _splashScreen; }
		}

		/// <summary>
		/// Gets a list of languages that are supported by Studio and plugins.
		/// </summary>
		public static IList<string> SupportedLanguages
		{
			get { return _supportedLanguages; }
		}

		#region Private Fields

		private static IStudio _studio;
		private static readonly SplashScreen _splashScreen = new SplashScreen();
		private static readonly IList<string> _supportedLanguages = new List<string>()
		{
			"en-US", "fr-FR", "de-DE", "es-ES", "it-IT", "ja-JP", "zh-CN", "ko-KR", "ru-RU"
		};

		#endregion
	}
}
