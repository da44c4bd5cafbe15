/*
 * Contract that sends telemetry data for a FileBasedTmConversions collection.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter
{
	public interface IFileBasedTmConverterTelemetry
	{
		void SendTelemetryData(FileBasedTmConversions fileBasedTmConversions);
	}
}
