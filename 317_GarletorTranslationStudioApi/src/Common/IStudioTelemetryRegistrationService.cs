/*
 * Declares telemetry records for a file-add action, with the file count and the AddFilesOption
 * used. It also covers opening one or several translatable files, a preview panel with its
 * template id, and project file updates.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface IStudioTelemetryRegistrationService
	{
		void RecordAddFilesToProjectTelemetry(int filesCount, AddFilesOption optionUsed);
		void RecordFileOpenTelemetry(ITranslatableFile file);
		void RecordFileOpenTelemetry(ITranslatableFile[] files);
		void RecordPreviewPanelTelemetry(IManagedPreview managedPreview, string templateDefinitionId);
		void RecordUpdateProjectFileTelemetry();
	}
}
