/*
 * Event payload carrying one translatable file to update, fixed at construction without
 * validation.
 */
#region
using Garletor.ProjectApi;
#endregion

namespace Garletor.TranslationStudio.Common.Files.Events
{
    public class UpdateSingleFileEvent
    {
        public UpdateSingleFileEvent(ITranslatableFile file)
        {
            File = file;
        }

        public ITranslatableFile File { get; }
    }
}
