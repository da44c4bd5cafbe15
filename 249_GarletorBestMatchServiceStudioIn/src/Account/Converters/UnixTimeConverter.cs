/*
 * Converts a count of seconds since the Unix epoch, whatever the parameter name says, into a
 * local-time DateTime.
 */
using System;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Converters
{
    public static class UnixTimeConverter
    {
        public static DateTime ConvertDateTimeFromUnixTime(long unixTicks)
        {
            return DateTimeOffset.FromUnixTimeSeconds(unixTicks).DateTime.ToLocalTime();
        }
    }
}
