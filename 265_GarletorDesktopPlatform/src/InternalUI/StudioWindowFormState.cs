/*
 * Main window state values; Normal is explicitly 0, so it is the enum default.
 */
namespace Garletor.Desktop.Platform.InternalUI
{
	public enum StudioWindowFormState
	{
		Normal = 0,
		Minimized,
		Maximized
	}
}
