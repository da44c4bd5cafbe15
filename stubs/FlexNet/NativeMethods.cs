// Stand-in for the FlexNet Publisher client library's C functions. No licence server or licence file is ever found:
// lc_checkout refuses every feature with LM_NOFEATURE (-5), and lc_errstring tells why.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static unsafe class NativeMethods
{
	public const int LM_A_LICENSE_FILE = 1;
	public const int LM_A_PROMPT_FOR_FILE = 2;
	public const int LM_A_RETRY_COUNT = 3;
	public const int LM_A_RETRY_INTERVAL = 4;
	public const int LM_A_CHECK_INTERVAL = 5;
	public const int LM_A_TCP_TIMEOUT = 6;
	public const int LM_A_USER_OVERRIDE = 7;
	public const int LM_A_HOST_OVERRIDE = 8;

	private const int LM_NOFEATURE = -5;

	private static readonly Dictionary<int, IntPtr> Messages = new Dictionary<int, IntPtr>();
	private static readonly sbyte* Empty = (sbyte*)Marshal.StringToHGlobalAnsi(string.Empty);

	/// <summary>
	/// A new job in *job; 0 on success.
	/// </summary>
	public static int lc_new_job(lm_handle** job)
	{
		*job = (lm_handle*)Marshal.AllocHGlobal(sizeof(lm_handle));
		(*job)->lastError = 0;
		return 0;
	}

	public static void lc_free_job(lm_handle* job)
	{
		Marshal.FreeHGlobal((IntPtr)job);
	}

	public static int lc_set_attr(lm_handle* job, int attribute, int value)
	{
		return 0;
	}

	public static int lc_set_attr(lm_handle* job, int attribute, string value)
	{
		return 0;
	}

	/// <summary>
	/// Always refuses: no licence for the feature is found.
	/// </summary>
	public static int lc_checkout(lm_handle* job, string feature, string version, int licenseCount, int flag, int duplicateGroup)
	{
		job->lastError = LM_NOFEATURE;
		return LM_NOFEATURE;
	}

	public static config* lc_auth_data(lm_handle* job, string feature)
	{
		return null;
	}

	public static int lc_expire_days(lm_handle* job, config* conf)
	{
		return 0;
	}

	/// <summary>
	/// No licence is held, so a heartbeat always fails.
	/// </summary>
	public static int lc_heartbeat(lm_handle* job, int reconnects, int minutes)
	{
		job->lastError = LM_NOFEATURE;
		return LM_NOFEATURE;
	}

	/// <summary>
	/// The text of the job's last error.
	/// </summary>
	public static sbyte* lc_errstring(lm_handle* job)
	{
		int error = job == null ? 0 : job->lastError;
		lock (Messages)
		{
			IntPtr text;
			if (!Messages.TryGetValue(error, out text))
			{
				text = Marshal.StringToHGlobalAnsi(error == 0 ? "No error."
					: "No such feature exists. No license server or license file was found. (" + error + ")");
				Messages[error] = text;
			}
			return (sbyte*)text;
		}
	}

	public static void lc_flexinit_cleanup(flexinit_property_handle* handle)
	{
	}

	public static void lc_flexinit_property_handle_free(flexinit_property_handle* handle)
	{
	}

	public static sbyte* flxActCommonProdLicSpcFulfillmentIdGet(flxActProdLicSpc* spec)
	{
		return Empty;
	}

	public static uint flxActCommonProdLicSpcTrustFlagsGet(flxActProdLicSpc* spec)
	{
		return 0;
	}

	public static sbyte* flxActCommonProdLicSpcExpDateGet(flxActProdLicSpc* spec)
	{
		return Empty;
	}

	public static sbyte* flxActCommonProdLicSpcEntitlementIdGet(flxActProdLicSpc* spec)
	{
		return Empty;
	}

	public static sbyte* flxActCommonProdLicSpcProductIdGet(flxActProdLicSpc* spec)
	{
		return Empty;
	}

	public static uint flxActCommonProdLicSpcFulfillmentTypeGet(flxActProdLicSpc* spec)
	{
		return 0;
	}
}
