using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars;

/// <summary>
/// Factory class for producing command bar menus.
/// </summary>
public interface ICommandBarMenuFactory
{
	/// <summary>
	/// Creates a command bar menu.
	/// </summary>
	/// <param name="window">StudioWindow where the menu exists.</param>
	/// <param name="properties">Defines the properties of the menu.</param>
	/// <returns>
	/// Returns the created command bar menu or null if one was not able to be created.  
	/// A valid instance of the window parameter should always return a valid menu.
	/// </returns>
	ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, CommandBarMenuProperties properties);
}
