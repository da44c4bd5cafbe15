/*
 * Converts Unix seconds to a local DateTime, and defines two small event payloads: a
 * navigation-started flag and an extracted authorization code.
 */
using System;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers
{
    public static class UnixTimeConverter
    {
        public static DateTime ConvertDateTimeFromUnixTime(long unixTicks)
        {
            // The input is read as seconds. The offset's DateTime holds the UTC value, and
            // ToLocalTime shifts it to local time.
            return DateTimeOffset.FromUnixTimeSeconds(unixTicks).DateTime.ToLocalTime();
        }
    }

    public class WebBrowserStartedNavigating
    {
        public WebBrowserStartedNavigating(bool hasStartedNavigating)
        {
            HasStartedNavigating = hasStartedNavigating;
        }

        public bool HasStartedNavigating { get; set; }
    }

    public class ExtractedAuthorizationCodeEvent
    {
        public ExtractedAuthorizationCodeEvent(string authorizationCode)
        {
            AuthorizationCode = authorizationCode;
        }

        public string AuthorizationCode { get; }
    }
}
