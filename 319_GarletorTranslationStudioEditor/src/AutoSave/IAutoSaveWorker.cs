/*
 * Auto-save worker with a timer that can be started, stopped and given an interval, plus cleanup
 * of auto-save files, temporary files and the temporary folder.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.AutoSave
{
	public interface IAutoSaveWorker
	{
		void CleanAutoSaveFiles(IDocument document);

		void DeleteTemporaryFiles(string projectFolderPath, System.Collections.Generic.IEnumerable<string> translatableFileIds);

		void DeleteTemporaryFolder(string projectFolderPath);

		void Dispose();

		void SetAutoSaveTimerInterval(int value);

		void Start();

		void Stop();
	}
}
