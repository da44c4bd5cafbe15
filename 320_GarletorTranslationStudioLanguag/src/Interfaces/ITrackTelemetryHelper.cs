/*
 * Records telemetry events: the allow-source-editing choice, and file types with source and target
 * language ISO codes.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ITrackTelemetryHelper
    {
        void TrackTelemetryAllowSourceEditingEvent(bool value);

        void TrackTelemetryFileTypesLanguages(IEnumerable<string> fileTypes, string sourceLanguageIsoCode, IEnumerable<string> targetLanguagesIsoCodes);
    }
}
