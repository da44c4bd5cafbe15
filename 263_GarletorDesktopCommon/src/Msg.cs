namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Windows messages sent to native windows.
	/// </summary>
	public enum Msg : uint
	{
		WM_SETTEXT = 0x000C,
		WM_GETTEXT = 0x000D,
		WM_KEYUP = 0x0101,
		WM_LBUTTONDOWN = 0x0201,
		WM_LBUTTONUP = 0x0202
	}
}
