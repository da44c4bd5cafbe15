using System.Runtime.InteropServices;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// The common controls library functions the controls of this library call.
	/// </summary>
	internal static class NativeMethods
	{
		/// <summary>
		/// Which common control classes InitCommonControlsEx registers (the ICC_ flags).
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class INITCOMMONCONTROLSEX
		{
			public int Size;
			public int Flags;
		}

		[DllImport("comctl32.dll")]
		public static extern bool InitCommonControlsEx(INITCOMMONCONTROLSEX icc);
	}
}
