/*
 * Supplies operation timeouts in minutes. Each is read from the all-users MultiTerm settings on
 * first use and then cached in a static field. TimeSpan.Zero marks a value that has not been read
 * yet. The first access to a property calls ReadTimeoutSetting, and later accesses return the
 * cached value.
 */
using Garletor.MultiTerm.Core.Settings;

using System;
using System.IO;

namespace Garletor.MultiTerm.Client.Connectors
{
  internal static class Timeouts
  {
    public static TimeSpan Search
    {
      get
      {
        // Because Zero is the sentinel, a setting stored as 0 is never cached and is read again on
        // every access.
        if (_Search == TimeSpan.Zero)
        {
          _Search = ReadTimeoutSetting("Search", 15);
        }
        return _Search;
      }
    }

    public static TimeSpan CreateTermbase
    {
      get
      {
        if (_CreateTermbase == TimeSpan.Zero)
        {
          _CreateTermbase = ReadTimeoutSetting("CreateTermbase", 15);
        }
        return _CreateTermbase;
      }
    }

    public static TimeSpan DeleteTermbase
    {
      get
      {
        if (_DeleteTermbase == TimeSpan.Zero)
        {
          _DeleteTermbase = ReadTimeoutSetting("DeleteTermbase", 15);
        }
        return _DeleteTermbase;
      }
    }

    public static TimeSpan GetTermbases
    {
      get
      {
        if (_GetTermbases == TimeSpan.Zero)
        {
          // Defaults to 2 minutes here, against 15 for search, create and delete.
          _GetTermbases = ReadTimeoutSetting("GetTermbases", 2);
        }
        return _GetTermbases;
      }
    }


    private static TimeSpan _Search = TimeSpan.Zero;
    private static TimeSpan _CreateTermbase = TimeSpan.Zero;
    private static TimeSpan _DeleteTermbase = TimeSpan.Zero;
    private static TimeSpan _GetTermbases = TimeSpan.Zero;

    /// <summary>
    /// Read the timeout setting. If the file is not present then a default timeout is applied.
    /// </summary>
    /// <param name="timeoutName">The name of the timeout setting to fetch the value for.</param>
    /// <param name="defaultTimeout">The default timeout to use.</param>
    private static TimeSpan ReadTimeoutSetting(string timeoutName, int defaultTimeout)
    {
      // Falls back to the default when the settings file does not exist. Otherwise it uses the
      // value under MultiTerm\Timeouts, passing the default along to GetSetting. A stored 30
      // yields a timeout of 30 minutes.
      int timeout = defaultTimeout;

      string file = SettingsIO.AllUsersSettingsDefaultLocation;
      if (File.Exists(file))
      {
        SettingsIO io = new SettingsIO(SettingScope.AllUsers);
        timeout = io.GetSetting("MultiTerm\\Timeouts", timeoutName, defaultTimeout);
      }
      return TimeSpan.FromMinutes(timeout);
    }
  }
}
