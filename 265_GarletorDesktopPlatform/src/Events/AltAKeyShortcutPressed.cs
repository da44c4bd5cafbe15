
namespace Garletor.Desktop.Platform.Events
{
	/// <summary>
	/// Event used by the <see cref="IViewActionService"/> to announce when the alt + A shortcut
	/// key has been pressed.
	/// </summary>
	public class AltAKeyShortcutPressed
	{
	}
}
