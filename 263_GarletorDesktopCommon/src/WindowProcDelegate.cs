namespace Garletor.Desktop.Common
{
	/// <summary>
	/// A window procedure, for subclassing a native window with <see cref="WindowsAPI.SetWindowLong(System.IntPtr, int, WindowProcDelegate)"/>.
	/// </summary>
	public delegate int WindowProcDelegate(System.IntPtr hwnd, uint msg, uint wParam, int lParam);
}
