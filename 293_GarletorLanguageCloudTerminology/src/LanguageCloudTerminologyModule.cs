/*
 * Registers one terminology provider factory and two WinForms UI implementations by appending them
 * to the container's interface collections during Initialize; the other two module hooks are
 * empty.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.LanguageCloud.TerminologyProvider
{
	// this module is registered in appsettings.json
	[ExcludeFromCodeCoverage]
	public class LanguageCloudTerminologyModule : IModule
	{
		public void Initialize(IContainer container)
		{
			// The factory is registered as a singleton, so the container hands out one shared
			// instance.
			container.AppendCollection<ITerminologyProviderFactory, LanguageCloudTerminologyProviderFactory>(Lifestyle.Singleton);	// if it's ComInitialize, the App freezes for some reason
			// No lifestyle is passed here or below, so these use AppendCollection's default.
			container.AppendCollection<ITerminologyProviderWinFormsUI, LanguageCloudTerminologyProviderWinFormsUI>();
			container.AppendCollection<ITerminologyProviderViewerWinFormsUI, LanguageCloudTerminologyProviderViewerWinFormsUI>();
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		public void StartServices(IContainer container)
		{
		}
	}
}
