/*
 * Supplies operation timeouts, each computed on first read and then cached in a static field, with
 * TimeSpan.Zero marking a value not yet computed.
 */
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.ServerConector
{
	internal static class Timeouts
	{
		/// <summary>
		/// Minutes used for search, create and delete; listing termbases uses the shorter
		/// two-minute value below.
		/// </summary>
		private const int DefaultTimeout = 15;
		private const int GetTermbasesDefaultTimeout = 2;

		private static TimeSpan _search = TimeSpan.Zero;
		public static TimeSpan Search
		{
			get
			{
				if(_search == TimeSpan.Zero)
				{
					_search = ReadTimeoutSetting(DefaultTimeout);
				}
				return _search;
			}
		}

		private static TimeSpan _createTermbase = TimeSpan.Zero;
		public static TimeSpan CreateTermbase
		{
			get
			{
				if(_createTermbase == TimeSpan.Zero)
				{
					_createTermbase = ReadTimeoutSetting(DefaultTimeout);
				}
				return _createTermbase;
			}
		}

		private static TimeSpan _deleteTermbase = TimeSpan.Zero;
		public static TimeSpan DeleteTermbase
		{
			get
			{
				if(_deleteTermbase == TimeSpan.Zero)
				{
					_deleteTermbase = ReadTimeoutSetting(DefaultTimeout);
				}
				return _deleteTermbase;
			}
		}

		private static TimeSpan _getTermbases = TimeSpan.Zero;
		public static TimeSpan GetTermbases
		{
			get
			{
				if(_getTermbases == TimeSpan.Zero)
				{
					_getTermbases = ReadTimeoutSetting(GetTermbasesDefaultTimeout);
				}
				return _getTermbases;
			}
		}

		/// <summary>
		/// Turns a whole number of minutes into a TimeSpan, so 15 gives a fifteen-minute timeout
		/// and 2 gives two minutes.
		/// </summary>
		private static TimeSpan ReadTimeoutSetting(int defaultTimeout)
		{
			var minutes = defaultTimeout;
			return TimeSpan.FromMinutes(minutes);
		}
	}
}
