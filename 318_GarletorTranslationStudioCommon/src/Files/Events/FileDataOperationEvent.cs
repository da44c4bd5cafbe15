/*
 * Event payload carrying a single FileDataOperation value, fixed at construction with no
 * validation.
 */
namespace Garletor.TranslationStudio.Common.Files.Events
{
    public class FileDataOperationEvent
    {
        public FileDataOperationEvent(FileDataOperation operation)
        {
            Operation = operation;
        }

        public FileDataOperation Operation { get; }
    }
}
