/*
 * An action whose extra Execute overload also takes the ActionOrigin of the call.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	public interface IOriginAwareAction : IAction, IStaticAction
	{
		void Execute(ActionOrigin origin);
	}
}
