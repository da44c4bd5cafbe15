using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Create <see cref="ICommandBarMenu"/> implementations.
	/// </summary>
	public class CommandBarMenuFactory : CommandBarMenuBaseFactory, ICommandBarMenuFactory
	{
		/// <summary>
		/// Creates a command bar menu (for use in <see cref="ICommandBarManager"/> instances only).
		/// Create the implementiation for current application (i.e. WinForms/WPF).
		/// </summary>
		/// <param name="window">The <code>IStudioWindow</code>.</param>
		/// <param name="properties"></param>
		/// <returns></returns>
		public ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, CommandBarMenuProperties properties)
		{
			// Failures report the names "actionId" and "actionIds", although the values checked
			// are properties.Id and properties.Actions. A null properties fails with
			// NullReferenceException before any check runs.
			Validation.NotNullOrEmpty(properties.Id, "actionId");
			Validation.NotNull(properties.Actions, "actionIds");
			Validation.AllNotNullOrEmpty(properties.Actions, "actionIds");

			// Create the actions.
			var actions = CreateActionsFromIds(properties.Actions, window.ActionService);

			return new IgCommandBarMenu(window, properties, actions, window.ActionService, window.CommandBars);
		}
	}
}
