using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	/// <summary>
	/// Base for the administrator's conditions: resolves the administrator service and refreshes the value whenever
	/// its lock changes. Subclasses call this override before subscribing, since it assigns the service.
	/// </summary>
	internal abstract class AdministratorCondition : AbstractServiceContextAwareCondition
	{
		protected IAdministratorService AdministratorService { get; private set; }

		protected override void OnServiceContextChanged()
		{
			AdministratorService = ServiceContext.GetService<IAdministratorService>();
			AdministratorService.LockChanged += UpdateValue;
		}
	}
}
