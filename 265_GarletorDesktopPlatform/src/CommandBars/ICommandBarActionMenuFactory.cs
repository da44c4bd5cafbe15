using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars;

/// <summary>
/// Factory for producing specialized <see cref="T:Garletor.Desktop.Platform.CommandBars.ICommandBarActionMenu"/>
/// instances.
/// </summary>
public interface ICommandBarActionMenuFactory
{
	/// <summary>
	/// Creates a Studio <see cref="T:Garletor.Desktop.Platform.CommandBars.ICommandBarActionMenuSection"/>
	/// based menu for the specified Studio window.
	/// </summary>
	/// <param name="window">Studio window to create the menu for.</param>
	/// <param name="id">ID of the new Studio <see cref="T:Garletor.Desktop.Platform.CommandBars.ICommandBarActionMenuSection"/></param>
	/// <param name="actionId">ID (GUID) of the registered root action of the new menu.</param>
	/// <param name="actionIds">If GUIDs of registered registered actions of the new menu.</param>
	/// <returns>Returns a new <see cref="T:Garletor.Desktop.Platform.CommandBars.ICommandBarActionMenuSection"/> based 
	/// instance of <see cref="T:Garletor.Desktop.Platform.CommandBars.ICommandBarActionMenu"/>.</returns>
	ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow window, string id, string actionId, string[] actionIds);

	/// <summary>
	/// Creates a Studio <see cref="T:Garletor.Desktop.Platform.CommandBars.ICommandBarActionMenuSection"/>
	/// based menu for the specified Studio window.
	/// </summary>
	/// <param name="window">Studio window to create the menu for.</param>
	/// <param name="actionId">ID (GUID) of the registered root action of the new menu.</param>
	/// <param name="actionIds">If GUIDs of registered registered actions of the new menu.</param>
	/// <returns>Returns a new <see cref="T:Garletor.Desktop.Platform.CommandBars.ICommandBarActionMenuSection"/> based 
	/// instance of <see cref="T:Garletor.Desktop.Platform.CommandBars.ICommandBarActionMenu"/>.</returns>
	ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow window, string actionId, string[] actionIds);
}
