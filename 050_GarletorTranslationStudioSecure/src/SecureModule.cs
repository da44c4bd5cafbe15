/*
 * Adds both open-in-mode actions to the container's IAction collection during Initialize.
 * MinimumAPIFunctionality and StartServices do nothing, so registering the actions is the module's
 * only effect.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Secure.Actions;

namespace Garletor.TranslationStudio.Secure
{
	[ExcludeFromCodeCoverage]
	public class SecureModule : IModule
	{
		#region Implementation of IModule

		public void Initialize(IContainer container)
		{
			container.AppendCollection<IAction, OpenProjectInNormalModeAction>();
			container.AppendCollection<IAction, OpenProjectInSecureModeAction>();
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		public void StartServices(IContainer container)
		{
		}

		#endregion Implementation of IModule
	}
}
