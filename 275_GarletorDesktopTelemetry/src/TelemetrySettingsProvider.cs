/*
 * Reads the telemetry settings group from the user settings held by the global services locator.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Telemetry
{
    public class TelemetrySettingsProvider
    {
        public static ITelemetrySettings GetSettings()
        {
            return GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<TelemetrySettings>();
        }
    }
}
