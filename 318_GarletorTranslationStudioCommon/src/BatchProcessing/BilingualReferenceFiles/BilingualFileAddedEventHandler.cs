/*
 * Delegates for events raised when a bilingual reference file is added, or when adding or removing
 * one fails.
 */
using Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles;

namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
    internal delegate void BilingualFileAddedEventHandler(string file);

    internal delegate void ErrorAddingBilingualFileEventHandler(FileError fileError);

    internal delegate void ErrorRemovingBilingualFileEventHandler(FileError fileError);
}
