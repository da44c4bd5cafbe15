/*
 * Wires API services into the container: Initialize maps ICommandsGroupHeaderFactory and
 * ISelectedFileCondition to their implementations as singletons, so each resolution returns one
 * shared instance, while MinimumAPIFunctionality and StartServices do nothing.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.Api
{
	[ExcludeFromCodeCoverage]
	public class TranslationStudioApiModule : IModule
	{
		public void Initialize(IContainer container)
		{
			container.Register<ICommandsGroupHeaderFactory, CommandsGroupHeaderFactory>(Lifestyle.Singleton);
			container.Register<ISelectedFileCondition, SelectedFileCondition>(Lifestyle.Singleton);
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		public void StartServices(IContainer container)
		{
		}
	}
}
