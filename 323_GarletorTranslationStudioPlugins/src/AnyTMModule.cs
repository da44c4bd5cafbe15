/*
 * During Initialize, adds four entries to the dependency-injection container: the mixed-source
 * view part, its metadata, the action that shows it and that action's metadata. The other two
 * module hooks do nothing.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Plugins.AnyTM.MixedSource;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	[ExcludeFromCodeCoverage]
	public class AnyTMModule : IModule
	{
		public void Initialize(IContainer container)
		{
			// Registered as a disposable singleton, so one view part instance is shared and its
			// disposal is left to the container.
			container.AppendDisposableCollection<IViewPart, MixedSourceViewPart>(Lifestyle.Singleton);
			container.AppendCollection<IViewPartMetadata, MixedSourceViewPartMetadata>();

			// Fully qualified to pick the desktop command-bar IAction, as distinct from other
			// IAction types in scope.
			container.AppendCollection<Garletor.Desktop.Platform.CommandBars.IAction, ViewMixedSourceLanguageViewPartAction>(Lifestyle.Singleton);
			container.AppendCollection<IActionMetaData, ViewMixedSourceLanguageViewPartActionMetaData>(Lifestyle.Singleton);
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		public void StartServices(IContainer container)
		{
		}
	}
}
