/*
 * Aligns the ids of a new BCM document with the document stored at a given path.
 */
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.TranslationStudio.LanguageCloud.Synchronization
{
	public interface ISynchronizeBcmFilesHandler
	{
		Document SynchronizeIds(string originalBcmDocumentPath, Document newBcmDocument);
	}
}
