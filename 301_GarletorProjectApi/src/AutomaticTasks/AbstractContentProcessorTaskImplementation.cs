using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Segmentation;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// Abstract class for writing file based task implementations.
    /// </summary>
    public abstract class AbstractContentProcessorTaskImplementation : IContentProcessingTaskImplementation
    {
        /// <summary>
        /// volatile because Cancel may be called from a different thread than the one polling
        /// CheckCancel.
        /// </summary>
        private volatile bool _taskCancelled;
        /// <summary>
        /// Stays null until InitializeTask runs; TaskRunTime then stays null too.
        /// </summary>
        private System.DateTime? _taskStarted;
        private System.TimeSpan? _taskRunTime;

        /// <summary>
        /// Constructs an instance of the <see cref="AbstractContentProcessorTaskImplementation"/> class.
        /// </summary>
        protected AbstractContentProcessorTaskImplementation()
        {
            // These assignments only restate the default values the fields would have anyway.
            _taskCancelled = false;
            _taskStarted = null;
            _taskRunTime = null;
        }

        #region ITaskImplementation Methods
        /// <summary>
        /// Gets a value indicating whether the <see cref="AbstractContentProcessorTaskImplementation"/> is cancelled.
        /// </summary>
        /// <see cref="AbstractContentProcessorTaskImplementation.Cancel(bool)"/>
        public bool TaskCancelled
        {
            get { return _taskCancelled; }
        }

        /// <summary>
        /// Gets the task context. This is your data store for the duration of the task.
        /// Store your data here so that it is only available for the lifetime of this task.
        /// </summary>
        public IExecutingAutomaticTask Task { get; private set; }

        /// <summary>
        /// Checks if the task has been cancelled.
        /// </summary>
        /// <remarks>
        /// Exceptions thrown in task implementation methods are logged and handled within the
        /// project automation engine. If a task implementation detects a cancel request, for
        /// example in the FileComplete call, it should throw a CancelException
        /// to make the engine aware of the task being cancelled.
        /// </remarks>
        /// <exception cref="Garletor.ProjectApi.AutomaticTasks.CancelException">Thrown if the task should be cancelled.</exception>
        public void CheckCancel()
        {
            // Cancellation only takes effect at the points where derived code calls this; setting
            // the flag by itself stops nothing.
            if (_taskCancelled)
            {
                throw new CancelException();
            }
        }

        /// <summary>
        /// Gets the current project that is running this task.
        /// </summary>
        /// <returns></returns>
        /// <see cref="Garletor.ProjectApi.IProject"/>
        public IProject CurrentProject
        {
            // Task is set only in InitializeTask; before that this throws NullReferenceException.
            get { return Task.Project; }
        }

        /// <summary>
        /// Gets the <see cref="Garletor.FileTypeSupport.Framework.IntegrationApi.IFileTypeManager"/> for this task.
        /// </summary>
        public IFileTypeManager FilterManager
        {
            get { return CurrentProject.FileTypeConfiguration.FilterManager; }
        }

        /// <summary>
        /// Gets the local data folder for this task.
        /// </summary>
        /// <returns></returns>
        public string LocalDataFolder
        {
            get { return CurrentProject.LocalDataFolder; }
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Gets the executing task file category. By default this is set to
        /// the IsoAbbreviation of the files target language code.
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        protected virtual string GetExecutingTaskFileCategory(IExecutingTaskFile file)
        {
            // Derived classes may override this; the default keeps the language code's case,
            // unlike GetTaskFileLanguageIsoAbbreviation.
            return file.TranslatableFile.Language.IsoAbbreviation;
        }

        /// <summary>
        /// Gets the language iso abbreviation.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>The iso abbreviation in lower case.</returns>
        protected string GetTaskFileLanguageIsoAbbreviation(IExecutingTaskFile file)
        {
            return file.TranslatableFile.Language.IsoAbbreviation.ToLowerInvariant();
        }

        /// <summary>
        /// Configures the segmentor.
        /// </summary>
        /// <param name="executingTaskFile">The executing task file.</param>
        /// <param name="multiFileConverter">The multi file converter.</param>
        protected void ConfigureSegmentor(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            // A segmentor is added only when none is present, so calling this again does not
            // segment twice.
            var segmentor = GetSegmentorFromConverter(multiFileConverter);
            if (segmentor == null)
            {
                AddSegmentorToConverter(executingTaskFile, multiFileConverter);
            }
        }

        private void AddSegmentorToConverter(IExecutingTaskFile executingTaskFile, IBilingualProcessorContainer multiFileConverter)
        {
            // The cancel check runs before any processors are added, so a cancelled task leaves
            // the converter unchanged.
            CheckCancel();
            var settings = new Core.LanguageProcessing.Segmentation.Settings
                {
                    DontSegmentIfTargetExists = true,
                    Mode = Mode.DoSegmentation,
                    TargetSegmentCreationMode = TargetSegmentCreationMode.UseSourceSegmentationForEmptyTarget
                };
            // Without an initialized task no resources are available, so nothing is added and the
            // file remains unsegmented.
            if (Task == null)
            {
                return;
            }
            var resourceAccessor = Task.ObjectsCache.GetResourceDataAccessor(executingTaskFile.TranslatableFile); 
            var segmentor = new Segmentor(settings, resourceAccessor);
            // The segmentor must go in before the renumbering processor, so the segments are
            // numbered after they have been split.
            multiFileConverter.AddBilingualProcessor(new BilingualContentHandlerAdapter(segmentor));
            multiFileConverter.AddBilingualProcessor(new SegmentRenumberingBilingualProcessor());
        }

        private static Segmentor GetSegmentorFromConverter(IMultiFileConverter multiFileConverter)
        {
            // Only segmentors wrapped in BilingualContentHandlerAdapter are found; a Segmentor
            // added any other way is missed, and a second one would be added.
            return multiFileConverter.GetBilingualProcessors().
                OfType<BilingualContentHandlerAdapter>().Select(adapter => adapter.Impl).OfType<Segmentor>().FirstOrDefault();
        }


        /// <summary>
        /// Check if file should be processed.
        /// </summary>
        /// <param name="executingTaskFile">The executing task file.</param>
        /// <returns></returns>
        public virtual bool ShouldProcessFile(IExecutingTaskFile executingTaskFile)
        {
            return true;
        }

        /// <summary>
        /// Configures the converter.
        /// </summary>
        /// <param name="executingTaskFile">The executing task file.</param>
        /// <param name="multiFileConverter">The multi file converter.</param>
        public virtual void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            ConfigureSegmentor(executingTaskFile, multiFileConverter);
        }

        /// <summary>
        /// Implement the actual file complete processing using this method.
        /// </summary>
        /// <param name="executingTaskFile">The executing task file.</param>
        /// <param name="multiFileConverter">The multi file converter.</param>
        /// <remarks>
        ///	The  MultiFileConverter is considered to be open and should not be closed.
        ///	The MultiFileConverter should not be disposed.
        ///	It is recommended to use the statement <c>foreach (var document in multiFileConverter.BilingualDocuments)</c> to 
        ///	retrieve the document to process.
        /// </remarks>
        /// <returns></returns>
        public virtual FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            // The base implementation always throws, so every derived task must override this
            // without calling base.
            throw new AutomaticTaskException("'FileComplete' should be overridden by all tasks.");
        }

        /// <summary>
        /// Return true if the task implementation is thread safe and can run on multiple threads.
        /// </summary>
        public virtual bool ShouldRunOnMultipleThreads
        {
            get { return false; }
        }

        /// <summary>
        /// Initializes the task.
        /// If your task implementation has data that needs to be initialize, that should also be done here.
        /// </summary>
        public virtual void InitializeTask(IExecutingAutomaticTask task)
        {
            this.Task = task;
            // Local time is used; a clock change during the run shifts TaskRunTime.
            _taskStarted = System.DateTime.Now;
        }

        /// <summary>
        /// Called after the task has completed.
        /// </summary>
        /// <remarks>
        /// If the task has done external processing, writing translations back to the file,
        /// this is the place for that, you will also have to clean up any resources you have created.
        /// </remarks>
        public virtual void TaskComplete()
        {
            // A cancelled task throws here before its run time is recorded, so TaskRunTime stays
            // null.
            CheckCancel();
            if (_taskStarted.HasValue)
            {
                _taskRunTime = System.DateTime.Now - _taskStarted;
            }
        }

        /// <summary>
        /// Cancels the task processing.
        /// </summary>
        /// <param name="doRollback">if set to <c>true</c> the task needs to do rollback of anything it did.</param>
        public virtual void Cancel(bool doRollback)
        {
            // Only the flag is set; doRollback is ignored here, so any rollback has to happen in
            // an override.
            _taskCancelled = true;
        }
        #endregion


        /// <summary>
        /// Gets only the Run Time of the Task since the task started.
        /// Note: The task is started in InitializeTask
        /// </summary>
        protected System.TimeSpan? TaskRunTime
        {
            get { return _taskRunTime; }
        }

        /// <summary>
        /// Gets the task template.
        /// </summary>
        protected ITaskTemplate TaskTemplate
        {
            get
            {
                // Matches the injected MetaDataID exactly and case-sensitively; a null or unset ID
                // finds no template, and the getter then throws.
                var template = Task.TaskTemplates.FirstOrDefault(template1 => template1.Id == MetaDataID);

                if (template == null)
                {
                    throw new AutomaticTaskException("Invalid Extension Attribute ID");
                }

                return template; 
            }
        }

        /// <summary>
        /// Gets or sets the Extension Attribute ID of the class, which is injected
        /// by the IExtentionPoint framework when it activates, instantiates, or initializes the Task Implementation Class.
        /// </summary>
        /// <value>The meta data ID.</value>
        public string MetaDataID { get; set; }

        /// <summary>
        /// Gets the tokenizer for this file. The tokenizer will be the one that is configured
        /// for the Language Pair in this project.
        /// </summary>
        /// <param name="executingTaskFile"></param>
        /// <returns></returns>
        public Tokenizer GetTokenizer(IExecutingTaskFile executingTaskFile)
        {
            // Task must already be initialized, otherwise this throws NullReferenceException.
            return Task.ObjectsCache.GetTokenizer(executingTaskFile.TranslatableFile);
        }
    }
}
