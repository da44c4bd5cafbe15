/*
 * Holds a process-wide license checkout plus a per-instance handshake of four random values.
 * GetParameters hands out fresh values and remembers them; SetParameters compares the caller's
 * answers with the remembered values, each XORed with a constant and shifted one position, and a
 * match lets the next CheckLicense return without checking out a license.
 */
using System;
using System.Security.Cryptography;
using Garletor.Core.Licensing;

namespace Garletor.ProjectApi.Implementation
{
	internal class RunStatus : IRunStatus
	{
		private const string FEATURE = "synergy_api";
		private const string FEATURE_VERSION = "1.0";


		private static object _syncObject = new object();
		/// <summary>
		/// Shared by all instances and guarded by _syncObject, so after the first success no
		/// further checkout is attempted in the process.
		/// </summary>
		private static License _license = null;

		private bool _isDisabled; // status of the application

		public void CheckLicense()
		{
			// A successful SetParameters allows exactly one skipped check, because the flag is
			// cleared here.
			if (_isDisabled)
			{
				_isDisabled = false;
				return;
			}
			lock (_syncObject)
			{
				if (_license == null)
				{
					//check out the license here
					try
					{
						_license = new License();
						_license.CheckOut(FEATURE, FEATURE_VERSION, Environment.UserName, Environment.MachineName,
							LicenseCheckOutMode.Nowait,
							LicenseReusePolicy.User
							| LicenseReusePolicy.Host
							| LicenseReusePolicy.Site);
					}
					catch
					{
						// Reset so a later call retries the checkout rather than keeping a failed
						// license object.
						_license = null;
						throw;
					}
				}
			}
		}

		private RandomNumberGenerator Rnd
		{
			get
			{
				if (_rnd == null)
				{
					_rnd = RandomNumberGenerator.Create();
				}
				return _rnd;
			}
		}

		private int NextValue()
		{
			byte[] bytes = new byte[4];
			Rnd.GetBytes(bytes);
			// Masking the sign bit keeps each value non-negative.
			return BitConverter.ToInt32(bytes, 0) & int.MaxValue;
		}

		public void GetParameters(out int val1, out int val2, out int val3, out int val4)
		{
			val1 = _val1 = NextValue();
			val2 = _val2 = NextValue();
			val3 = _val3 = NextValue();
			val4 = _val4 = NextValue();
		}

		public void SetParameters(int val1, int val2, int val3, int val4)
		{
			_isDisabled = CheckValues(val1, val2, val3, val4);
		}

		/// <summary>
		/// Answers are rotated: val1 pairs with the stored second value, val2 with the third, val3
		/// with the fourth and val4 with the first.
		/// </summary>
		private bool CheckValues(int val1, int val2, int val3, int val4)
		{
			long tmpVal2 = _val2 ^ 2844538771L;
			long tmpVal3 = _val3 ^ 2844538772L;
			long tmpVal4 = _val4 ^ 2844538773L;
			long tmpVal1 = _val1 ^ 2844538774L;

			return val1 == (int)tmpVal2 && val2 == (int)tmpVal3 &&
				val3 == (int)tmpVal4 && val4 == (int)tmpVal1;
		}

		#region Private Members

		RandomNumberGenerator _rnd;
		int _val1;
		int _val2;
		int _val3;
		int _val4;

		#endregion
	}
}
