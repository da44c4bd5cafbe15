/*
 * Telemetry for hit list settings: imports and exports by file extension, and exceptions.
 */
using System;

namespace Garletor.TranslationStudio.Editor.Terminology.HitListSettings
{
	public interface IHitListSettingsTelemetry
	{
		void TrackImport(string fileExtension);
		void TrackExport(string fileExtension);
		void TrackException(Exception ex);
	}
}
