using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Create <see cref="ICommandBarActionMenu"/> implementations.
	/// </summary>
	public class CommandBarActionMenuFactory : CommandBarMenuBaseFactory, ICommandBarActionMenuFactory
	{
		/// <summary>
		/// Creates a list action menu.
		/// </summary>
		/// <param name="window">The <code>IStudioWindow</code>.</param>
		/// <param name="actionId">The action id.</param>
		/// <param name="actionIds">The Id's of the actions to show on the menu.</param>
		/// <returns></returns>
		public ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow window, string actionId, string[] actionIds) 
		{
			// The action id doubles as the menu id.
			return CreateCommandBarActionMenu(window, actionId, actionId, actionIds);
		}

		/// <summary>
		/// Creates a list action menu.
		/// </summary>
		/// <param name="window">The <code>IStudioWindow</code>.</param>
		/// <param name="id">The Id.</param>
		/// <param name="actionId">The action id.</param>
		/// <param name="actionIds">The action Id's.</param>
		/// <returns></returns>
		public ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow window, string id, string actionId, string[] actionIds)
		{
			// Arguments are checked before window is touched. A null window is not checked here
			// and fails at the ActionService access.
			Validation.NotNullOrEmpty(id, "id");
			Validation.NotNullOrEmpty(actionId, "actionId");
			Validation.NotNull(actionIds, "actionIds");
			Validation.AllNotNullOrEmpty(actionIds, "actionIds");

			// The menu's own action is looked up separately from the actions listed on it.
			var action = window.ActionService.GetAction(actionId);
			var actions = CreateActionsFromIds(actionIds, window.ActionService);

			return new IgCommandBarActionMenu(window, id, action, actions, window.ActionService, window.CommandBars);
		}
	}
}
