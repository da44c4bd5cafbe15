using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Base class for building Factory classes for all of the <see cref="ICommandBarMenu"/> implementations.
	/// </summary>
	public abstract class CommandBarMenuBaseFactory
	{
		/// <summary>
		/// Creates an <see cref="IAction"/> array from an array of action Id's.
		/// </summary>
		/// <param name="actionIds">The action Id's.</param>
		/// <param name="actionService">The action service.</param>
		/// <returns></returns>
		protected IAction[] CreateActionsFromIds(string[] actionIds, IActionService actionService)
		{
			// The result keeps the order and length of actionIds, with one lookup per id. A
			// duplicate id is looked up again, and each result is stored as GetAction returns it.
			var actions = new IAction[actionIds.Length];

			for (var i = 0; i < actions.Length; i++)
			{
				actions[i] = actionService.GetAction(actionIds[i]);
			}

			return actions;
		}
	}
}
