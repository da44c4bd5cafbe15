using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Administrator.Actions
{
	/// <summary>
	/// Base for the administrator's actions: the administrator service, resolved once when the action is initialised,
	/// gives the selected node each action hands itself to.
	/// </summary>
	abstract class AdministratorAction : AbstractStaticAction
	{
		protected IAdministratorService AdministratorService { get; private set; }

		protected override void OnInit(IStudioWindow window)
		{
			base.OnInit(window);
			AdministratorService = window.ServiceContext.GetService<IAdministratorService>();
		}
	}
}
