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
	public const uint ERROR_INVALID_PARAMETER = 87;
	public const uint ERROR_NO_MORE_ITEMS = 259;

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
	/// The product code ({GUID}) of the iProductIndex-th installed product of an upgrade code; no product is installed
	/// here, so a well-formed upgrade code has none (ERROR_NO_MORE_ITEMS) and a malformed one is an invalid parameter.
	/// </summary>
	public static uint MsiEnumRelatedProducts(string lpUpgradeCode, uint dwReserved, uint iProductIndex, StringBuilder lpProductBuf)
	{
		Guid upgradeCode;
		if (lpUpgradeCode == null || lpUpgradeCode.Length != 38 || !Guid.TryParseExact(lpUpgradeCode, "B", out upgradeCode) || dwReserved != 0)
		{
			return ERROR_INVALID_PARAMETER;
		}
		lpProductBuf?.Clear();
		return ERROR_NO_MORE_ITEMS;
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
