/*
 * Callback signature for reporting a FileError that arises while bilingual files are being added.
 */
namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
    internal delegate void ErrorAddingBilingualFilesEventHandler(FileError fileError);
}
