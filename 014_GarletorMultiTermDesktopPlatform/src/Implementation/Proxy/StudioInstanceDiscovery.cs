/*
 * Uses the COM running object table as a per-machine registry of service addresses.
 * RegisterServiceAddress adds an item moniker whose name is the address and returns a token.
 * GetServiceAddresses lists running monikers and keeps those whose names start with the given
 * prefix. UnregisterServiceAddress revokes the registration that the token identifies. Nothing is
 * stored in the registered object; the address travels in the moniker's display name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Proxy
{
	internal class StudioInstanceDiscovery
	{
		const int ROTFLAGS_REGISTRATIONKEEPSALIVE = 1;

		private ILog _log = GlobalServices.LoggingService.GetLogger(typeof(StudioInstanceDiscovery).Name);
		private string _addressPrefix;

		public StudioInstanceDiscovery(string addressPrefix)
		{
			_addressPrefix = addressPrefix;
		}

		[DllImport("ole32.dll")]
		private static extern uint GetRunningObjectTable(uint reserved, out IRunningObjectTable ROT);

		[DllImport("Ole32.Dll")]
		private static extern int CreateBindCtx(int reserved, out IBindCtx bindCtx);

		[DllImport("oleaut32.dll")]
		private static extern int RegisterActiveObject([MarshalAs(UnmanagedType.IUnknown)] object punk, ref Guid rclsid, uint dwFlags, out int pdwRegister);

		[DllImport("ole32.dll", CharSet = CharSet.Unicode, ExactSpelling = true, PreserveSig = false)]
		private static extern IMoniker CreateItemMoniker([In] string lpszDelim, [In] string lpszItem);

		/// <summary>
		/// Each pass of the loop fetches one moniker. Next returns 0 while one is delivered, and
		/// passing IntPtr.Zero means the fetched count is not requested.
		/// </summary>
		public string[] GetServiceAddresses()
		{
			var discoveredAddresses = new List<string>();
			IRunningObjectTable runningObjectTable;
			GetRunningObjectTable(0, out runningObjectTable);

			IEnumMoniker enumMoniker;
			runningObjectTable.EnumRunning(out enumMoniker);

			IntPtr fetchedCount = IntPtr.Zero;
			IMoniker[] monikers = new IMoniker[1];
			while (enumMoniker.Next(1, monikers, fetchedCount) == 0)
			{
				IBindCtx ctx;
				CreateBindCtx(0, out ctx);

				string runningObjectName;
				// Item monikers created with the "!" delimiter display as "!" followed by the
				// item. The prefix test therefore includes "!", and Substring(1) strips it to give
				// back the bare address.
				monikers[0].GetDisplayName(ctx, null, out runningObjectName);

				if (runningObjectName.StartsWith("!" + _addressPrefix))
				{
					discoveredAddresses.Add(runningObjectName.Substring(1));
				}

				Marshal.ReleaseComObject(ctx);
			}

			return discoveredAddresses.ToArray();
		}

		/// <summary>
		/// ROTFLAGS_REGISTRATIONKEEPSALIVE makes the table hold a strong reference to the
		/// registered object. The returned id is the only handle needed to revoke the entry later.
		/// </summary>
		public StudioInstanceToken RegisterServiceAddress(string baseAddress)
		{
			IBindCtx ctx;
			CreateBindCtx(0, out ctx);

			IRunningObjectTable runningObjectTable;
			ctx.GetRunningObjectTable(out runningObjectTable);

			IMoniker moniker = CreateItemMoniker("!", baseAddress);

			int id = runningObjectTable.Register(ROTFLAGS_REGISTRATIONKEEPSALIVE, "dummy", moniker);
			_log.InfoFormat("Registered object into running object table: {0}", id);

			return new StudioInstanceToken(id);
		}

		public void UnregisterServiceAddress(StudioInstanceToken token)
		{
			IBindCtx ctx;
			CreateBindCtx(0, out ctx);

			IRunningObjectTable runningObjectTable;
			ctx.GetRunningObjectTable(out runningObjectTable);

			runningObjectTable.Revoke(token.Id);
			_log.InfoFormat("Unregistered object from running object table: {0}", token.Id);
		}
	}

	/// <summary>
	/// Wraps the running object table registration id so that callers pass it back to
	/// UnregisterServiceAddress without handling the raw integer.
	/// </summary>
	internal class StudioInstanceToken
	{
		private int _id;

		public StudioInstanceToken(int id)
		{
			_id = id;
		}

		public int Id
		{
			get { return _id; }
		}
	}
}
