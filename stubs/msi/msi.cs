// Stand-in for Windows Installer's msi.dll, the functions 180 (Garletor.Tools.Msi) calls, as on a machine where no
// product or component is installed: a well-formed component code is unknown (INSTALLSTATE_UNKNOWN), a malformed one
// is an invalid argument, and there is never a last error record.
using System;
using System.Text;

public static class msi
{
	public const int INSTALLSTATE_INVALIDARG = -2;
	public const int INSTALLSTATE_UNKNOWN = -1;
	public const uint ERROR_SUCCESS = 0;
	public const uint ERROR_INVALID_HANDLE = 6;

	/// <summary>
	/// The state of a component ({GUID} in braces) and its path in lpPathBuf; no component is installed here.
	/// </summary>
	public static int MsiLocateComponent(string szComponent, StringBuilder lpPathBuf, ref uint pcchBuf)
	{
		Guid component;
		if (szComponent == null || szComponent.Length != 38 || !Guid.TryParseExact(szComponent, "B", out component))
		{
			return INSTALLSTATE_INVALIDARG;
		}
		lpPathBuf?.Clear();
		pcchBuf = 0;
		return INSTALLSTATE_UNKNOWN;
	}

	/// <summary>
	/// The record of the last installer error of this thread, or 0 when there is none: here there never is.
	/// </summary>
	public static IntPtr MsiGetLastErrorRecord()
	{
		return IntPtr.Zero;
	}

	/// <summary>
	/// Formats a record into text; there are no records here, so every handle is invalid.
	/// </summary>
	public static uint MsiFormatRecord(IntPtr hInstall, IntPtr hRecord, StringBuilder szResultBuf, ref uint pcchResultBuf)
	{
		return ERROR_INVALID_HANDLE;
	}

	public static uint MsiCloseHandle(IntPtr hAny)
	{
		return hAny == IntPtr.Zero ? ERROR_INVALID_HANDLE : ERROR_SUCCESS;
	}
}
