using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi;

namespace Garletor.ProjectAutomation.FileBased
{
    /// <summary>
    /// A task of one's own that goes through the content of the translatable files of a
    /// project, with a bilingual processor for each file.
    /// </summary>
    public abstract class AbstractContentTask
    {
        /// <summary>
        /// The processor that goes through the file's content; it tells of its changes with
        /// <see cref="AbstractContentProcessor.ContentChanged"/>, and the file is saved only then.
        /// </summary>
        public abstract AbstractContentProcessor GetContentProcessor(ITranslatableFile translatableFile);

        /// <summary>
        /// Called once all files are done.
        /// </summary>
        public virtual void TaskComplete()
        {
        }

        /// <summary>
        /// Called when the task is cancelled; with <paramref name="doRollback"/> the task undoes
        /// what it did.
        /// </summary>
        public virtual void Cancel(bool doRollback)
        {
        }
    }
}
