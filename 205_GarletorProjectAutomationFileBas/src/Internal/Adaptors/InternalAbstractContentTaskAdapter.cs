/*
 * Adapts a public content task to the internal processor-task base class. For each file that has a
 * translatable file, ConfigureConverter asks the task for a processor, hooks the processor's
 * ContentChanged event to set a shared flag, and adds the processor to the converter through a
 * bilingual handler adapter. FileComplete then reads and clears that flag to report whether the
 * file changed. Task completion and cancellation are forwarded to the wrapped task, after the base
 * class on completion but before it on cancel.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.ProjectApi.TaskImplementation;
using System;

namespace Garletor.ProjectAutomation.FileBased.Internal.Adaptors
{
    internal class InternalAbstractContentTaskAdapter : AbstractContentProcessorTaskImplementation
    {
        private readonly AbstractContentTask _task;
        /// <summary>
        /// Set by any ContentChanged event and reset when each file completes, so it reports whether
        /// the current file's content changed.
        /// </summary>
        private bool _isFileContentChanged;

        public InternalAbstractContentTaskAdapter(AbstractContentTask task)
        {
            _task = task;
        }

        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            base.ConfigureConverter(executingTaskFile, multiFileConverter);

            var translatableFile = executingTaskFile.TranslatableFile;

            if (translatableFile != null)
            {
                var processor = _task.GetContentProcessor(translatableFile);

                if (processor is null)
                {
                    // A null processor stops the file with an exception instead of letting the
                    // file pass through unprocessed.
                    throw new NotImplementedException($"There is no processor implemented by the {_task.GetType()}.");
                }

                processor.ContentChanged += delegate { _isFileContentChanged = true; };

                multiFileConverter.AddBilingualProcessor(new BilingualContentHandlerAdapter(processor));
            }
        }

        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            // Reading and then clearing the flag keeps one file's change from leaking into the
            // result of the next file.
            var isFileContentChanged = _isFileContentChanged;
            _isFileContentChanged = false;
            return new FileContentProcessingResult(isFileContentChanged);
        }

        public override void TaskComplete()
        {
            base.TaskComplete();
            _task.TaskComplete();
        }

        public override void Cancel(bool doRollback)
        {
            _task.Cancel(doRollback);
            base.Cancel(doRollback);
        }
    }
}
