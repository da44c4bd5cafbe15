namespace Garletor.ProjectApi.AutomaticTasks
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using log4net;
    using Garletor.ProjectApi.Initialiser;
    using Garletor.ProjectApi.Helpers;
    using Garletor.Core.Globalization;

    using Drarovex.Interop.SettingsManager;
    using Drarovex.Interop.FilterManager;

    /// <summary>
    /// Implements the base class for an automatic task.  This class and IAutomaticTaskImplementation are the two files
    /// that need to be implemented to develop a custom automatic task. 
    /// </summary>
    public abstract class TaskBase : IAutomaticTaskImplementation
    {
        /// <summary>
        /// There is one logger for all tasks, and it is also exposed to derived classes through
        /// Log.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // members
        internal const string PLUGIN_FILE_FILTER_DEFINITIONS = "FilterDefns.xml";
        private IExecutingAutomaticTask _executingAutomaticTask;

        private bool _shouldDownloadFiles = true;  // defaults to true
        private int  _processPercentage;

        private int _downloadFilesPercentage = 10;
        private int _uploadFilesPercentage = 10;

        private Manager _settingsManager;
        private FilterManager _filterManager;

        private bool _settingsManagerInitialized;
        private bool _filterManagerInitialized;

        private bool _cancelRequested;
        private bool _rollBack;
        private bool _shouldUploadFiles;
        private bool _shouldSetCompletionStatus;

        private bool _shouldWriteFilterDefinitions;
        private bool _shouldIgnoreCompletedFiles = true;

        /// <summary>
        /// This is the absolute progress position across all languages and categories. It is never
        /// reset within a run.
        /// </summary>
        private int _currentPosition;
        
        private ArrayList _fileGroupingProperties;

        private IExecutingTaskFile[] _currentCategoryFiles;

        private Language _currentLanguage;

        private Action _action;

        private int _progressReportingMaximum;
        private int _progressReportingPercentCompleted;
        /// <summary>
        /// This is the weight of the current phase, from 0 to 100. It is added to the completed
        /// total when the next phase starts.
        /// </summary>
        private int _progressReportingCurrentWeight;
        /// <summary>
        /// This is the last percentage that was sent, and it is used to suppress reports that are
        /// not increasing.
        /// </summary>
        private int _progressReportingOldPercent;

        /// <summary>
        /// Creates a new task
        /// </summary>
        public TaskBase()
        {
        }

        #region Accessors/Mutators
        /// <summary>
        /// Defines if and how the task file will be processed
        /// </summary>
        public enum Action
        {
            /// <summary>
            /// Indicates that the task is being operated on during its initial set up.
            /// </summary>
            Init,
            /// <summary>
            /// Indicates that the task is being operated on during its download phase
            /// </summary>
            Download,
            /// <summary>
            /// Indicates that the task is being operated on during its run phase
            /// </summary>
            Run,
            /// <summary>
            /// Indicates that the task is being operated on during its completion
            /// </summary>
            Complete,
            /// <summary>
            /// Indicates that the task is being operated on during its completion but that its files
            /// should be uploaded to the project.
            /// </summary>
            CompleteAndUpload,
            /// <summary>
            /// Indicates that the task is being operated on during its close down
            /// </summary>
            Close
        }




        /// <summary>
        /// Request a cancellation
        /// </summary>
        public bool CancelRequested
        {
            get { return _cancelRequested; }
            set { _cancelRequested = value; }
        }

        /// <summary>
        /// Rollback when a cancellation is satisfied
        /// </summary>
        public bool Rollback
        {
            get { return _rollBack; }
            set { _rollBack = value; }
        }

        /// <summary>
        /// Accessor and Mutator defining if the task should be downloaded
        /// </summary>
        public bool ShouldDownloadFiles
        {
            get { return _shouldDownloadFiles;  }
            set { _shouldDownloadFiles = value; }
        }

        /// <summary>
        /// Accessor and Mutator defining if the file should be uploaded
        /// </summary>
        public bool ShouldUploadFiles
        {
            get { return _shouldUploadFiles; }
            set { _shouldUploadFiles = value; }
        }

        /// <summary>
        /// Accessor and mutator defining if the completion status for the task should be set programmatically and base on the executing status of the task.
        /// </summary>
        public bool ShouldSetCompletionStatus
        {
            get { return _shouldSetCompletionStatus; }
            set { _shouldSetCompletionStatus = value; }
        }

        /// <summary>
        /// Ignore completed files
        /// </summary>
        public bool ShouldIgnoreCompletedFiles
        {
            get { return _shouldIgnoreCompletedFiles; }
            set { _shouldIgnoreCompletedFiles = value; }
        }


        /// <summary>
        /// Accessor and mutator defining if the filter definition files should be written.
        /// </summary>
        public bool ShouldWriteFilterDefinitions
        {
            get { return _shouldWriteFilterDefinitions; }
            set { _shouldWriteFilterDefinitions = value; }
        }


        /// <summary>
        /// This is the current action, that is~ the phase of execution that the task is in
        /// </summary>
        public Action CurrentAction
        {
            get { return _action; }
            set { _action = value; }
        }


        /// <summary>
        /// The percentage of the total progress that the download action takes
        /// </summary>
        public int DownloadFilesPercentage
        {
            get { return _downloadFilesPercentage; }
            set { _downloadFilesPercentage = value; }
        }

        /// <summary>
        /// The percentage of the total progress that the upload continue takes
        /// </summary>
        public int UploadFilesPercentage
        {
            get { return _uploadFilesPercentage; }
            set { _uploadFilesPercentage = value; }
        }

        /// <summary>
        /// The percentage of the total progress that the process action takes
        /// </summary>
        public int ProcessPercentage
        {
            get 
            {
                // calculate the process percentage if it hasn't yet been calculated
                if (_processPercentage == 0)
                {
                    // With the defaults and both downloading and uploading enabled, this is 100 -
                    // 10 - 10 = 80. With downloading only, it is 100 - 10 = 90.
                    _processPercentage = 100 -
                                        (ShouldDownloadFiles ? DownloadFilesPercentage : 0) -
                                        (ShouldUploadFiles ? UploadFilesPercentage : 0);
                }

                return _processPercentage;
            }
        }

        #endregion Accessors/Mutators

        #region categorizers
        /// <summary>
        /// Adds one or more Categorizers by which to categorize files
        /// </summary>
        /// <param name="categorizers">file category categorizers</param>
        protected void AddCategorizers(Categorizer[] categorizers)
        {
            FileGroupingProperties.AddRange(categorizers);
        }


        /// <summary>
        /// Accessor for the Categorizers defined in this task
        /// </summary>
        protected Categorizer[] Categorizers
        {
            get 
            {
                // ToArray with a type throws InvalidCastException if anything other than a
                // Categorizer was added to the list.
                return (Categorizer[])FileGroupingProperties.ToArray(typeof(Categorizer));
            }
        }


        /// <summary>
        /// File grouping properties
        /// </summary>
        private ArrayList FileGroupingProperties
        {
            get
            {
                // Locking makes the lazy creation happen once across threads. The returned list
                // itself is not protected by this lock.
                lock (this)
                {
                    if (_fileGroupingProperties == null)
                    {
                        _fileGroupingProperties = new ArrayList();
                    }
                }
                return _fileGroupingProperties;
            }
        }
        #endregion


        #region file group accessors

        /// <summary>
        /// Current category file group
        /// </summary>
        protected IExecutingTaskFile[] CurrentCategoryFiles
        {
            get { return _currentCategoryFiles; }
            set { _currentCategoryFiles = value; }
        }
        #endregion

        /// <summary>
        /// Current task language
        /// </summary>
        protected Language CurrentLanguage
        {
            get { return _currentLanguage; }
            set { _currentLanguage = value; }
        }

        #region IAutomaticTask implementation

        void IAutomaticTaskImplementation.Execute(IExecutingAutomaticTask executingAutomaticTask)
        {
            ExecutingAutomaticTask = executingAutomaticTask;
            try
            {
                OnBeforeRun();
                Run();
                OnAfterRun();
            }
            catch (CancelException ce)
            {
                _log.Debug(ce);
                OnCancelException(ce);

                // this exception needs to be rethrown so that the framework
                // knows that the task was cancelled not just moved to completed
                throw ce;
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                OnAllExceptions(ex);

                // this exception needs to be rethrown so that the framework
                // knows that the task failed
                throw;
            }
            finally
            {
                OnFinally();
            }
        }

        void IAutomaticTaskImplementation.Cancel(bool doRollback)
        {
            // This only sets flags. The loops check CancelRequested between files, and a file that
            // is already being processed is never interrupted.
            _cancelRequested = true;
            _rollBack = doRollback;
        }
        #endregion

        #region virtual task processing methods
        /// <summary>
        /// Virtual method for handling task cancellation.
        /// </summary>
        /// <param name="ce">The thrown CancelException</param>
        /// <remarks>An implementor of this method should usually rethrow the CancelException exception</remarks>
        protected virtual void OnCancelException(Exception ce)
        {
        }

        /// <summary>
        /// Virtual method for handling orphaned task exceptions
        /// </summary>
        /// <param name="ex">The thrown Exception</param>
        /// <remarks>An implementor of this method should usually not rethrow the exception thrown</remarks>
        protected virtual void OnAllExceptions(Exception ex)
        {
        }

        /// <summary>
        /// Virtual method to handle events before the bulk of processing occurs
        /// </summary>
        protected virtual void OnBeforeRun()
        {
        }

        /// <summary>
        /// Virtual method to handle events after the bulk of processing occurs
        /// </summary>
        protected virtual void OnAfterRun()
        {
        }


        /// <summary>
        /// <para>
        /// Executes the task.
        /// </para>
        /// <para>
        /// Determines the files to be executed, downloads the files, executes the files organized by category
        /// and language, and completes the files.
        /// </para>
        /// <para>
        /// See the Developer's Reference specification for a detailed explanation the processing
        /// </para>
        /// </summary>
        /// <exception cref="Exception">Any managed exception not converted to an OLE exception.</exception>
        /// <exception cref="COMException">The OLE server failed to begin the task.</exception>
        /// <exception cref="DirectoryNotFoundException">The specified job directory or project directory does not exist.</exception>
        /// <exception cref="ApplicationException">The TMFileServices API generated a runtime error.</exception>
        /// <exception cref="PathTooLongException">Attempt to download the file to the specified destination failed
        /// because the path is longer than the maximum path length supported on this operating
        /// system.</exception>
        /// <exception cref="ConversionServiceFactoryException">the associated conversion task template is not the default
        /// conversion template file (i.e. Default.cxx)</exception>
        /// <exception cref="CancelException">User cancelled task.</exception>
        protected virtual void Run()
        {
            // init progress
            CurrentAction = Action.Init;

            // get project files
            IExecutingTaskFile[] executingTaskFiles = ExecutingAutomaticTask.Files;
            int len = executingTaskFiles.Length;

            // write out the filter definitions in the case that they are needed for file translation and conversion
            if (ShouldWriteFilterDefinitions)
            {
                WriteAllFilterDefinitions(executingTaskFiles);
            }

            if (ShouldDownloadFiles)
            {
                CurrentAction = Action.Download;
                // Download progress is measured in file counts, so the maximum is len.
                // DownloadFiles then reports 1..len against it.
                InitProgress(len, DownloadFilesPercentage);
                DownloadFiles(executingTaskFiles);
                // This forces the download phase to its full weight even if some reports were
                // skipped, for example because the percentage did not grow.
                JumpProgress(len);
            }

            int totalFileRange;
            Language[] languages;
            // executingTaskFiles is passed by ref, so an override may replace the array. The later
            // CompleteFiles call and the upload progress length then use whatever array the
            // override leaves behind.
            IExecutingTaskFile[][][] categoryFileGroups = GroupExecutingTaskFilesByLanguageAndCategory(
                ref executingTaskFiles, out languages, out totalFileRange);
            
            // Initialise percentage complete
            InitProgress(totalFileRange, ProcessPercentage);

            // process by language
            int totalFileRangeForLanguage = 0;
            // These positions are cumulative across all languages, because _currentPosition is
            // never reset. JumpProgress therefore receives an absolute position within
            // totalFileRange.
            int positionAtLanguageStart = 0;
            // languages[i] must line up with categoryFileGroups[i]. Overrides of the grouping
            // method have to keep both arrays the same length and in the same order.
            for (int i = 0; i < categoryFileGroups.Length; i++)
            {
                CurrentLanguage = languages[i];
                totalFileRangeForLanguage = GetTotalFileRange(categoryFileGroups[i]);
                positionAtLanguageStart = _currentPosition;
                ProcessLanguageFiles(categoryFileGroups[i]);
                // Reporting the end of the language's range keeps progress correct even when a
                // language's files did not advance _currentPosition themselves.
                JumpProgress(positionAtLanguageStart+totalFileRangeForLanguage);
            }

            if (ShouldUploadFiles)
            {
                // The upload phase reuses file counts, so its maximum is len, the same as the
                // download phase.
                InitProgress(len, UploadFilesPercentage);
            }

            CompleteFiles(executingTaskFiles);

            if (ShouldUploadFiles)
            {
                JumpProgress(len);
            }

            // When files are uploaded, the task completion is left to the framework. Completion is
            // set here only when nothing is uploaded and ShouldSetCompletionStatus is on.
            if (!ShouldUploadFiles && ShouldSetCompletionStatus)
            {
                SetTaskCompletion();
            }

            // flag that the task is being closed.
            CurrentAction = Action.Close;
        }

        /// <summary>
        /// Virtual method to organize the the task files into meaningful groupings: for example by language
        /// </summary>
        /// <remarks>This method can be modified by derived classes to further modify the grouping if needed。 
        /// But the total file count ranger and the task data should organized be the remarks below.</remarks>
        /// <param name="executingTaskFiles">this argument indicates the the executing task files to be processed.</param>
        /// <param name="languages">how the task files are to be organized</param>
        /// <param name="totalFileRange">the total range that represents all of the files in the categories.  This is used to determine percent complete.</param>
        protected virtual IExecutingTaskFile[][][] GroupExecutingTaskFilesByLanguageAndCategory(ref IExecutingTaskFile[] executingTaskFiles, out Language[] languages, out int totalFileRange)
        {
            // organize project files for processing based on desired informational characteristics: i.e. language grouping & categorization
            IExecutingTaskFile[][][] taskFilesByLanguageAndCategory = ExecutingAutomaticTask.GetTranslatableWorkFilesByLanguageAndCategory(Categorizers);

            // get the range of files that this iteration is working with to display the appropriate percentage complete
            totalFileRange = GetTotalFileRange(executingTaskFiles);

            // Get languages, array lengths are guaranteed to be same
            int numberLanguages = taskFilesByLanguageAndCategory.Length;
            languages = new Language[numberLanguages];
            for (int i = 0; i < numberLanguages; i++)
            {
                // This assumes every language group holds at least one category and every category
                // holds at least one file. An empty group throws IndexOutOfRangeException.
                languages[i] = taskFilesByLanguageAndCategory[i][0][0].LanguageFile.Language;
            }

            return taskFilesByLanguageAndCategory;
        }

        #endregion virtual task processing methods

        #region virtual cleanup methods

        /// <summary>
        /// Handles the destruction of the task object.
        /// </summary>
        /// <exception cref="Exception">Any managed exception not converted to an OLE exception.</exception>
        /// <exception cref="COMException">The OLE server failed to begin the task.</exception>
        protected virtual void OnFinally()
        {
            // COM objects are released on every exit path, including cancellation and failure.
            // ReleaseComObjects also clears the Initialized flags, so a later run re-creates and
            // re-initialises both managers.
            ReleaseComObjects();
        }

        /// <summary>
        /// Releases COM objects
        /// </summary>
        private void ReleaseComObjects()
        {
            // release global ActiveX objects
            ComHelper.ReleaseComObject(_settingsManager);
            _settingsManager = null;
            // This resets the flag so that the next InitSettingsManager call writes the DTD
            // settings again into the new instance.
            SettingsManagerInitialized = false;

            ComHelper.ReleaseComObject(_filterManager);
            _filterManager = null;
            FilterManagerInitialized = false;

            ReleaseAllComObjects();
        }

        /// <summary>
        /// Releases all COM objects
        /// </summary>
        protected virtual void ReleaseAllComObjects()
        {
        }
        #endregion

        #region other virtual methods
        /// <summary>
        /// Throws CancelException when the CancelRequested property is true.
        /// </summary>
        /// <exception cref="Garletor.ProjectApi.AutomaticTasks.CancelException">Automatic Task Cancelled.</exception>
        protected virtual void ThrowIfCancelRequested()
        {
            if (CancelRequested)
            {
                throw new CancelException();
            }
        }

        /// <summary>
        /// Set the status for the task completion based on the current state of the execution of the engine and the 
        /// state of a user if it's requested.
        /// </summary>
        protected virtual void SetTaskCompletion()
        {
            if (!CancelRequested)
            {
                // Complete and Fail are mutually exclusive here. A cancellation always marks the
                // whole task as failed with the cancelled message.
                ExecutingAutomaticTask.Complete();
            }
            else
            {
                ExecutingAutomaticTask.Fail(StringResources.TaskBase_TaskCancelled);
            }
            // After the task has been failed for a cancellation, this throws CancelException so
            // that Execute treats the run as cancelled rather than as completed.
            ThrowIfCancelRequested();
        }
        #endregion

        #region methods for managing file queue and progress reporting
        /// <summary>
        /// Accessor and mutator for the executing automatic task
        /// </summary>
        protected IExecutingAutomaticTask ExecutingAutomaticTask
        {
            get { return _executingAutomaticTask; }
            set { _executingAutomaticTask = value; }
        }


        /// <summary>
        /// Initial progress
        /// </summary>
        /// <param name="maximum">the maximum number of items for this file state</param>
        /// <param name="weight"></param>
        protected virtual void InitProgress(int maximum, int weight)
        {
            _progressReportingMaximum = maximum;
            // The weight of the previous phase is folded into the completed total before the new
            // weight replaces it. So each phase adds its own share on top of the earlier ones. For
            // example, download 10 followed by process 80 gives a base of 10 during processing.
            _progressReportingPercentCompleted += _progressReportingCurrentWeight;
            _progressReportingCurrentWeight = weight;
        }


        /// <summary>
        /// Increment progress.
        /// </summary>
        /// <param name="range">an identifier designating the range of this number indicating how far into the file item list is.</param>
        protected void IncrementProgress(int range)
        {
            IncrementCurrentPosition(range);
            // The accumulated position is reported, not the range, so derived classes can call
            // this with each file's own range.
            ReportProgress(_currentPosition);
        }


        /// <summary>
        /// Jump progress to a new position - assumes that the current category
        /// is the computed category
        /// </summary>
        /// <param name="offset">the percentage amount to add to the total</param>
        protected void JumpProgress(int offset)
        {
            // Despite the parameter name, this is an absolute position within the current maximum,
            // not an offset.
            ReportProgress(offset);
        }


        /// <summary>
        /// Increments the current file position
        /// </summary>
        /// <param name="range">amount increment the current file position</param>
        protected void IncrementCurrentPosition(int range)
        {
            //report on the progress
            _currentPosition += range;
        }


        /// <summary>
        /// Reports the progress
        /// </summary>
        /// <param name="progressIncrement">the progress increment</param>
        protected virtual void ReportProgress(int progressIncrement)
        {
            if (_progressReportingMaximum != 0)
            {
                int percentCompletedForCategory = Convert.ToInt16(((progressIncrement * 100) / _progressReportingMaximum)
                	* ((double)_progressReportingCurrentWeight / 100));

                // only report the progress when the overall percentage has grown.
                if (_progressReportingPercentCompleted + percentCompletedForCategory > _progressReportingOldPercent)
                {
                    _progressReportingOldPercent = _progressReportingPercentCompleted + percentCompletedForCategory;
                    try
                    {
                        // The cast to byte keeps only the low eight bits. The sum is expected to
                        // stay at or below 100, which holds only while the phase weights add up to
                        // 100 or less.
                        ExecutingAutomaticTask.ReportProgress((byte)_progressReportingOldPercent);

                    }
                    // in the case of aborting we must throw this exception
                    catch (ThreadAbortException)
                    {
                        throw;
                    }
                    // in the case of not being able to report progress, this exception can likely be ignored.
                    catch (Exception ex)
                    {
                        _log.Debug("Unable to update percent complete", ex);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// a message handler for logging
        /// </summary>
        protected ILog Log
        {
            get
            {
                return _log;
            }
        }

        #region virtual methods to manage file processing

        /// <summary>
        /// Downloads the array of files into a local working directory.
        /// </summary>
        /// <param name="executingTaskFiles">the array of files to download for conversion</param>
        /// <exception cref="Exception">Any managed exception not converted to an OLE exception.</exception>
        /// <exception cref="COMException">The OLE server failed to begin the task.</exception>
        /// <exception cref="FileNotFoundException">The specified project file did not exist in the Project.</exception>
        /// <exception cref="IOException">The task file attempting to be downloaded already has a file in another process.</exception>
        /// <exception cref="PathTooLongException">Attempt to download the file to the specified destination failed
        /// because the path is longer than the maximum path length supported on this operating
        /// system.</exception>
        protected virtual void DownloadFiles(IExecutingTaskFile[] executingTaskFiles)
        {
            int fileIndex = 0;
            foreach (IExecutingTaskFile executingTaskFile in executingTaskFiles)
            {
                // Once cancellation is requested, the remaining files are failed instead of
                // downloaded. Every file still gets a final state before the CancelException is
                // thrown.
                if (!CancelRequested)
                {   
                    DownloadFile(executingTaskFile);
                }
                else
                {
                    executingTaskFile.Fail(StringResources.TaskBase_TaskCancelled, null);
                }
                // fileIndex is a count within this phase only, which matches the len maximum set
                // by InitProgress.
                ReportProgress(++fileIndex);
            }
            // The throw waits until after the loop, so that files not yet visited are failed first
            // and not left pending.
            ThrowIfCancelRequested();
        }

        /// <summary>
        /// Downloads a file a file into a local working directory.
        /// This method is virtual and useful for implementors to change the behavior associated with downloading
        /// </summary>
        /// <param name="executingTaskFile">the file to download for a task</param>
        /// <exception cref="Exception">Any managed exception not converted to an OLE exception.</exception>
        /// <exception cref="COMException">The OLE server failed to begin the task.</exception>
        /// <exception cref="FileNotFoundException">The specified project file did not exist in the Project.</exception>
        /// <exception cref="IOException">The task file attempting to be downloaded already has a file in another process.</exception>
        /// <exception cref="PathTooLongException">Attempt to download the file to the specified destination failed
        /// because the path is longer than the maximum path length supported on this operating
        /// system.</exception>
        protected virtual void DownloadFile(IExecutingTaskFile executingTaskFile)
        {
            string workingFilePath = null;
            string workingDirectory = null;
            string isoCode = null;

            isoCode = executingTaskFile.LanguageFile.Language.IsoCode;
            // Files are placed in one subfolder per language ISO code. Files with the same name in
            // different languages therefore do not overwrite each other.
            workingDirectory = Path.Combine(ExecutingAutomaticTask.WorkingFolder, isoCode);
            // The cast to ITaskFile throws InvalidCastException if the executing file does not
            // also implement ITaskFile.
            workingFilePath = ((ITaskFile)executingTaskFile).ProjectFile.DownloadLatestVersion(workingDirectory);

            // Later steps, such as CompleteFile on upload and GetExecutingTaskFileByFileLocation,
            // depend on this path being set.
            executingTaskFile.LocalFilePath = workingFilePath;
        }


        /// <summary>
        /// Completes the task files
        /// </summary>
        /// <param name="executingTaskFiles">the array of files to complete</param>
        /// <exception cref="TranslationServiceFactoryException">TranslationServiceFactory not found locally</exception>
        /// <exception cref="PathTooLongException">Attempt to convert the file at the specified local working path failed
        /// because the path is longer than the maximum path length supported on this operating
        /// system.</exception>
        /// <exception cref="ProjectUpdateException">The conversion task could not update the file in the project. </exception>
        /// <exception cref="Exception">Any managed exception not converted to an OLE exception.</exception>
        /// <exception cref="COMException">The OLE server failed to begin the task.</exception>
        protected virtual void CompleteFiles(IExecutingTaskFile[] executingTaskFiles)
        {
            // Complete is distinguished from CompleteAndUpload only by whether ShouldUploadFiles
            // is set when this method runs.
            if (ShouldUploadFiles)
            {
                CurrentAction = Action.CompleteAndUpload;
            }
            else
            {
                CurrentAction = Action.Complete;
            }
            int fileIndex = 0;
            foreach (IExecutingTaskFile executingTaskFile in executingTaskFiles)
            {
                CompleteFile(executingTaskFile, ShouldUploadFiles);
                ReportProgress(++fileIndex);
            }
            // As with downloading, every file is completed or failed before the cancellation is
            // raised.
            ThrowIfCancelRequested();
        }


        /// <summary>
        /// Completes the given task files which upload their changed local files to the project
        /// This method is virtual and useful for implementors who wish to change the behavior associated with completing the file.
        /// </summary>
        /// <remarks>
        /// Do not upload the converted files if CancelRequested is true.
        /// </remarks>
        /// <param name="executingTaskFile">the task file to complete</param>
        /// <param name="shouldUploadFile">if true, files should be uploaded</param>
        /// <exception cref="TranslationServiceFactoryException">TranslationServiceFactory not found locally</exception>
        /// <exception cref="PathTooLongException">Attempt to convert the file at the specified local working path failed
        /// because the path is longer than the maximum path length supported on this operating
        /// system.</exception>
        /// <exception cref="ProjectUpdateException">The conversion task could not update the file in the project. </exception>
        /// <exception cref="Exception">Any managed exception not converted to an OLE exception.</exception>
        /// <exception cref="COMException">The OLE server failed to begin the task.</exception>
        protected virtual void CompleteFile(IExecutingTaskFile executingTaskFile, bool shouldUploadFile)
        {
            string localFilePath = null;
            string backupFilePath = null;

            if (shouldUploadFile)
            {
                // When not uploading, localFilePath stays null, so Complete is called without a
                // file to upload. backupFilePath is always null here.
                localFilePath = executingTaskFile.LocalFilePath;
            }

            if (!CancelRequested)
            {
                executingTaskFile.Complete(localFilePath, backupFilePath);
            }
            else
            {
                // Cancelled execution
                executingTaskFile.Fail(StringResources.TaskBase_TaskCancelled, null);
            }
        }

        /// <summary>
        /// Gets the total number of conversion range of all the conversion file.  This is used to
        /// calculate the percent complete during conversion.
        /// </summary>
        /// <param name="categoryFileGroups">the file category groups</param>
        /// <returns>the total count of all the file categories</returns>
        protected virtual int GetTotalFileRange(IExecutingTaskFile[][] categoryFileGroups)
        {
            int totalFileRange = 0;

            foreach (IExecutingTaskFile[] categoryFileGroup in categoryFileGroups)
            {
                totalFileRange += GetTotalFileRange(categoryFileGroup);
            }
    
            return totalFileRange;
        }


        /// <summary>
        /// Gets the total number of conversion range of the executing task files.  This is used to
        /// calculate the percent complete during conversion.
        /// </summary>
        /// <param name="categoryFileGroup">the array of task files for which to find the total count</param>
        /// <returns>the total count of the file range represented by the file group</returns>
        protected virtual int GetTotalFileRange(IExecutingTaskFile[] categoryFileGroup)
        {
            int totalFileRange = 0;

            foreach (IExecutingTaskFile executingTaskFile in categoryFileGroup)
            {
                // The default range is 1 per file, so the total equals the file count. An override
                // that returns larger ranges has to be reflected consistently in grouping,
                // processing and jumps.
                totalFileRange += GetFileRange(executingTaskFile);
            }

            return totalFileRange;
        }


        /// <summary>
        /// Gets the total number of conversion files ranges represented by a single executing task file.  This is used to
        /// calculate the percent complete for progress bars during conversion.
        /// </summary>
        /// <param name="executingTaskFiles">the executing task file for which to get a file range value</param>
        /// <returns>the number of files represented by the task file</returns>
        protected virtual int GetFileRange (IExecutingTaskFile executingTaskFiles)
        {
            // default task file range to 1
            return 1;
        }

        /// <summary>
        /// Processes the groups of project files by category for the current language.
        /// </summary>
        /// <param name="categoryFileGroups">the array of arrays of files organized by language then category</param> 
        protected virtual void ProcessLanguageFiles(IExecutingTaskFile[][] categoryFileGroups)
        {
            int positionAtCategoryBegin = 0;
            int totalCategoryFileRange = 0;

            for (int j = 0; j < categoryFileGroups.Length; j++)
            {
                CurrentCategoryFiles = categoryFileGroups[j];
                // The category start is taken from the shared position. The jump after processing
                // lands at the category end whether ProcessFile advanced the position or not.
                positionAtCategoryBegin = _currentPosition;
                totalCategoryFileRange = GetTotalFileRange(categoryFileGroups[j]);
                
                ProcessCategoryFiles(categoryFileGroups[j]);
                
                JumpProgress(positionAtCategoryBegin+totalCategoryFileRange);
            }
        }


        /// <summary>
        /// Processes the group of project files that have been organized into category for the current language.
        /// </summary>
        /// <param name="categoryFileGroup">the array of task files for the current category that are also for the current language.</param>
        protected virtual void ProcessCategoryFiles(IExecutingTaskFile[] categoryFileGroup)
        {
            // Setting the field directly is equivalent to setting CurrentAction. It marks the run
            // phase for each category.
            _action = Action.Run;
            int positionAtFileBegin = 0;
            int fileRange = 0;
            foreach (IExecutingTaskFile executingTaskFile in categoryFileGroup)
            {
                // Progress is jumped to the file's end after each file, including cancelled ones.
                // Only IncrementProgress moves _currentPosition, so the default code never
                // advances it during processing and only these jumps report progress.
                positionAtFileBegin = _currentPosition;
                fileRange = GetFileRange(executingTaskFile);
                if (!CancelRequested)
                {
                    // file specific implementation
                    ProcessFile(executingTaskFile);
                }
                else
                {
                    // Cancelled execution
                    executingTaskFile.Fail(StringResources.TaskBase_TaskCancelled, null);
                }
                JumpProgress(positionAtFileBegin+fileRange);
            }
        }
        #endregion

        #region conversion task methods
        /// <summary>
        /// This represents the processing method for converting a single file.  
        /// Note that this method is virtual in the case that derived implementors
        /// wish to customize durring task execution.
        /// </summary>
        /// <param name="executingTaskFile">the conversion task file</param>
        /// <exception cref="ConversionServiceFactoryException">if converting to an unsupported conversion service</exception>
        /// <exception cref="Exception">Any managed exception not converted to an OLE exception.</exception>
        /// <exception cref="COMException">The OLE server failed to convert the file.</exception>
        /// <exception cref="ConversionException">The OLE server failed to convert the file.</exception>
        /// <exception cref="ProjectUpdateException">The OLE server failed to update the project with the converted file.</exception>
        protected virtual void ProcessFile(IExecutingTaskFile executingTaskFile)
        {
            // this method is invoked by ExecuteTask to convert a single task file.
            // The purpose of this method is to prepare a single file for
            // conversion and to call each of the appropriate files in the correct<P>
            // order. This method is virtual to the point where this method can
            // be completely overridden by an inheriting class if the need should
            // arise.<P>
        }
        #endregion

        /// <summary>
        /// Method to handle the varification of whether the task file is valid.  This method will also
        /// mark the file as completing, if the file is not valid for processing.
        /// </summary>
        /// <param name="executingTaskFile">the file to validate for this task</param>
        /// <returns>True if the file is valid for this task.</returns>
        /// <exception cref="AutomaticTaskException">No Task associated with the file</exception>
        protected virtual bool IsTaskFileValid(IExecutingTaskFile executingTaskFile)
        {
            // check for nulls
            if (executingTaskFile.TranslatableFile == null)
            {
                // Non-translatable files are completed with a message rather than failed, so they
                // do not count as task failures.
                executingTaskFile.Complete(null, StringResources.TaskBase_NonTranslatableFilesNotProcessed);
                return false;
            }

            return VerifyFileStatusForCurrentTask(executingTaskFile);
        }


        /// <summary>
        /// Determines whether the current file state is appropriate for the task
        /// </summary>
        /// <param name="executingTaskFile">the executingTaskFile being tested</param>
        /// <returns>true if the current file state is appropriate for the task</returns>
        /// <exception cref="AutomaticTaskException">No TaskTemplate is associated with the task execution</exception>
        private bool VerifyFileStatusForCurrentTask(IExecutingTaskFile executingTaskFile)
        {
            ILocalizableFile localizableFile = executingTaskFile.LocalizableFile;
            if (localizableFile == null)
            {
                executingTaskFile.Complete(null, StringResources.TaskBase_NonLocalizableFilesNotProcessed);
                return false;
            }
            IFileStatus fileStatus = localizableFile.Status;
            ITaskTemplate taskTemplate = ExecutingAutomaticTask.AutomaticTask.TaskTemplate;
            if (taskTemplate == null)
            {
                // A missing template is a configuration error for the whole task, so it throws
                // instead of failing a single file.
                throw new AutomaticTaskException(StringResources.TaskBase_NoTaskTemplateAssociatedWithTask);
            }
            bool allowedStatus = taskTemplate.IsAllowedFileStatus(fileStatus);
            if (allowedStatus)
            {
                return true;
            }
            else
            {
                // Only Input files are rejected for a disallowed status. Files with other purposes
                // are accepted even when their status is not allowed.
                if (executingTaskFile.Purpose == FilePurpose.Input)
                {
                    executingTaskFile.Fail(StringResources.TaskBase_TaskNotEligibleForCurrentFileStatus, null);
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }


        /// <summary>
        /// Adds a follow-up file based on the ProjectFile and the desired FilePurpose as [FollowUpTask].
        /// </summary>
        /// <param name="projectFile">the Project File that the the followup task file should be 
        /// defined on</param>
        /// <param name="filePurpose">the purpose that the followup file serves as the Follow-up
        /// task for the current task</param>
        /// <exception cref="AutomaticTaskException">adding task to a non-office task</exception>
        protected void AddFollowUpTaskFile(IProjectFile projectFile, FilePurpose filePurpose)
        {
            ExecutingAutomaticTask.AddFollowUpTaskFile(projectFile, filePurpose);
        }

        #region Bilingual Word Helpers
        /// <summary>
        /// Gets the filter definition path.
        /// </summary>
        /// <returns>the absolute path to the FilterDefns file to be used in bilingual word conversions.</returns>
        /// <exception cref="AutomaticTaskException">If this task is not associated with a project</exception>
        protected string FilterDefinitionsFilePath
        {
            get
            {             
               return Path.Combine(ExecutingAutomaticTask.SettingsFolder, PLUGIN_FILE_FILTER_DEFINITIONS);
            }
        }


        /// <summary>
        /// Gets the Settings folder
        /// </summary>
        /// <returns>the directory where settings files are to be written.</returns>
        /// <exception cref="AutomaticTaskException">If this task is not associated with a project</exception>
        protected string SettingsFolder
        {
            get
            {
                return ExecutingAutomaticTask.SettingsFolder;
            }
        }


        /// <summary>
        /// Accessor to get or instantiate the global Settings Manager for these tasks.
        /// </summary>
        /// <returns>the global instance of the ActiveX control for SettingsManager</returns>
        protected Manager SettingsManager
        {
            get
            {
                if (_settingsManager == null)
                {
                    // The current field, which is null here, is passed on to
                    // ComHelper.CreateComObject. The instance is cached until ReleaseComObjects
                    // clears it.
                    _settingsManager = (Manager)ComHelper.CreateComObject(typeof(ManagerClass), _settingsManager);
                }
                return _settingsManager;
            }
        }


        /// <summary>
        /// Returns whether the settings manager has been loaded
        /// </summary>
        protected bool SettingsManagerInitialized
        {
            get 
            {
                // When the COM object has been dropped, the stale flag is reset as well, so a
                // later re-creation is initialised again.
                if (_settingsManager == null)
                {
                    _settingsManagerInitialized = false;
                    return false;
                }
                return _settingsManagerInitialized;
            }
            set { _settingsManagerInitialized = value; }
        }
        

        /// <summary>
        /// Initializes the dtd settings for the task
        /// </summary>
        /// <exception cref="FileNotFoundException">a specified project file did not exist in the Project.</exception>        
        protected Manager InitSettingsManager(IExecutingTaskFile[] executingTaskFiles)
        {
            // Settings are written only once per manager instance. Files passed to later calls are
            // ignored until the manager is released.
            if (!SettingsManagerInitialized)
            {
                // get settings manager instance so that it can be initialized in case a new file is needed.
                Manager settingsManager = SettingsManager;
                
                // execute the write of the tag settings files
                WriteDtdSettings(ref settingsManager, executingTaskFiles);
                
                // flag this as already initialized
                SettingsManagerInitialized = true;
            }
            // just return the settings manager that was initialized.
            return SettingsManager;
        }


        /// <summary>
        /// Accessor to get or instantiate the global Filter Manager for these tasks.
        /// </summary>
        /// <returns>the global instance of the ActiveX control for FilterManager</returns>
        protected FilterManager FilterManager
        {
            get
            {
                if (_filterManager == null)
                {
                    _filterManager = (FilterManager)ComHelper.CreateComObject(typeof(FilterManagerClass), _filterManager);
                }
                return _filterManager;
            }
        }


        /// <summary>
        /// Returns whether the filter manager has been loaded
        /// </summary>
        protected bool FilterManagerInitialized
        {
            get 
            {
                if (_filterManager == null)
                {
                    _filterManagerInitialized = false;
                    return false;
                }
                return _filterManagerInitialized;
            }
            set { _filterManagerInitialized = value; }
        }


        /// <summary>
        /// Initializes the filter definition file for the plugin files in the project.
        /// </summary>
        /// <param name="executingTaskFiles">the array of task files to each write the unique filter definitions file needed to be written for various
        /// types of files in the project</param>
        /// <returns>the global instance of the ActiveX control for FilterManager</returns>
        protected FilterManager InitFilterManager(IExecutingTaskFile[] executingTaskFiles)
        {
            // As with the settings manager, only the first set of files determines the filter
            // definitions until the manager is released.
            if (!FilterManagerInitialized)
            {
                // The filter definitions file is rewritten on every first initialisation.
                // File.Create truncates any existing file at that path.
                string filterDefinitionsFilePath = WriteFilterDefinitions(executingTaskFiles);
                StringBuilder filterDefinitionsFilePathBuilder = new StringBuilder(256);
                uint length = (uint) filterDefinitionsFilePathBuilder.Capacity;
                // The short path is passed to the COM filter manager. The return value is not
                // checked, so if the conversion fails or needs more than 256 characters, the
                // builder may be empty or truncated.
                GetShortPathName(filterDefinitionsFilePath, filterDefinitionsFilePathBuilder, length);
                FilterManager.FilterDefinitionsFilePath = filterDefinitionsFilePathBuilder.ToString();
                FilterManagerInitialized = true;
            }
            // just return the instance of the filter manager
            return FilterManager;
        }


        /// <summary>
        /// Writes the filter definitions for the bilingual word tasks
        /// </summary>
        /// <param name="executingTaskFiles">the array of task files to each write the unique filter definitions file needed to be written for various
        /// types of files in the project</param>
        protected void WriteAllFilterDefinitions(IExecutingTaskFile[] executingTaskFiles)
        {
            // write the settings manager and filter file.
            InitFilterManager(executingTaskFiles);
            // The filter manager is initialised first. Both managers are initialised from the same
            // file set.
            InitSettingsManager(executingTaskFiles);
        }

        /// <summary>
        /// Gets all of the filter definition files from the array of executing task files.
        /// </summary>
        /// <param name="executingTaskFiles">the executing files for the current task</param>
        /// <returns>an array of the unique filter definition files represented in the task files</returns>
        protected virtual IFilterDefinitionFile[] GetFilterDefinitionFiles(IExecutingTaskFile[] executingTaskFiles)
        {
            ITranslatableFile translatableFile = null;
            IFilterDefinitionFile filterDefinitionFile = null;
            ArrayList definitionFilesArray = new ArrayList();
            // create hash table to hold each the unique FilterDefinitions and keyed by a unique identifier (GUID)
            Hashtable uniqueFileTypesDefnsHashTable = new Hashtable();
            foreach (IExecutingTaskFile executingTaskFile in executingTaskFiles)
            {
                // get the corresponding translatable file data
                translatableFile = executingTaskFile.TranslatableFile;
                if (translatableFile != null && translatableFile.FileTypeInformation != null)
                {
                    // get the filter definition file
                    filterDefinitionFile = translatableFile.FileTypeInformation.FilterDefinition;
                    // test to verify that the key does not already exist in the hashtable
                    // and that the file type has a filter (not all have one)
                    if (filterDefinitionFile != null 
                        && !uniqueFileTypesDefnsHashTable.ContainsKey(translatableFile.FileTypeInformation.Guid))
                    {

                        // append to the filter definitions files
                        uniqueFileTypesDefnsHashTable[translatableFile.FileTypeInformation.Guid] = filterDefinitionFile;
                        definitionFilesArray.Add(filterDefinitionFile);
                    }
                }
            }

            // order the filter definition files by their priority
            definitionFilesArray.Sort(new FilterDefinitionFileComparator());
            
            // convert the definition files array list to the array of filter definition files
            return (IFilterDefinitionFile[]) definitionFilesArray.ToArray(typeof(IFilterDefinitionFile));
        }


        /// <summary>
        /// Gets all of the tag settings files from the array of executing task files.
        /// </summary>
        /// <param name="executingTaskFiles">the executing files for the current task</param>
        /// <returns>an array of the unique filter tag settings files represented in the task files</returns>
        protected virtual ITagSettingsFile[] GetTagSettingsFiles(IExecutingTaskFile[] executingTaskFiles)
        {
            ITranslatableFile translatableFile = null;
            ITagSettingsFile tagSettingsFile = null;

            Hashtable uniqueFileTypesTagSettingsHashTable = new Hashtable();
            
            foreach (IExecutingTaskFile executingTaskFile in executingTaskFiles)
            {
                // get the corresponding translatable file data
                translatableFile = executingTaskFile.TranslatableFile;
                if (translatableFile != null && translatableFile.FileTypeInformation != null)
                {
                    // get the tag settings file
                    tagSettingsFile = translatableFile.FileTypeInformation.TagSettings;
                    // test to verify that the key does not already exist in the hashtable
                    // and that the file type has tag settings (not all have them)
                    if (tagSettingsFile != null 
                        && !uniqueFileTypesTagSettingsHashTable.ContainsKey(translatableFile.FileTypeInformation.Guid))
                    {
                        // append to the tag settings files
                        uniqueFileTypesTagSettingsHashTable[translatableFile.FileTypeInformation.Guid] = tagSettingsFile;
                    }
                }
            }
            // Hashtable order is not defined. Tag settings are therefore added to the settings
            // manager in no particular order, unlike the filter definitions, which are sorted.
            IDictionaryEnumerator tagSettingsFilesEnumerator = uniqueFileTypesTagSettingsHashTable.GetEnumerator();

            // convert the tag settings hash table to an array.
            ITagSettingsFile[] tagSettingsFileArray = new ITagSettingsFile[uniqueFileTypesTagSettingsHashTable.Count];
            for (int i = 0; tagSettingsFilesEnumerator.MoveNext(); i++)
            {
                tagSettingsFileArray[i] = (ITagSettingsFile) tagSettingsFilesEnumerator.Value;
            }
            return tagSettingsFileArray;
        }


        /// <summary>
        /// Writes the filter definitions for the provided array of task files into a working settings directory.
        /// The path should be used as the filter manager filter definitions path.
        /// </summary>
        /// <param name="executingTaskFiles">the executing files for the current task</param>
        /// <exception cref="DirectoryNotFoundException">The specified job directory or project directory does not exist.</exception>
        /// <exception cref="ApplicationException">The TMFileServices API generated a runtime error.</exception>
        /// <exception cref="FileNotFoundException">The specified project file did not exist in the Project.</exception>
        /// <exception cref="IOException">The task file attempting to be downloaded already has a file in another process.</exception>
        /// <exception cref="PathTooLongException">Attempt to download the file to the specified destination failed
        /// because the path is longer than the maximum path length supported on this operating
        /// system.</exception>
        /// <returns>The file path to the filter definitions</returns>
        protected virtual string WriteFilterDefinitions(IExecutingTaskFile[] executingTaskFiles)
        {
            // get the absolute path to the filter definition file
            string settingsDirectory = FilterDefinitionsFilePath;

            // The file is created at the settings path, overwriting any previous one. The using
            // block flushes and closes it before the path is handed to the filter manager.
            using (StreamWriter filterDefinitionsWriter = new StreamWriter(File.Create(settingsDirectory)))
            {
                // begin the file
                filterDefinitionsWriter.WriteLine("<?xml version='1.0'?>");

                // create the XML root element
                filterDefinitionsWriter.WriteLine("<FilterDefinitions>");
              
                // write the filter definitions body to the StreamWriter
                WriteFilterDefinitionsBody(filterDefinitionsWriter, executingTaskFiles);

                // end the XML element
                filterDefinitionsWriter.WriteLine("</FilterDefinitions>");
            }

            return settingsDirectory;
        }

        /// <summary>
        /// Writes the body of the filter definitions file
        /// </summary>
        /// <param name="filterDefinitionsWriter">file pointer to write the filter definitions to</param>
        /// <param name="executingTaskFiles">the executing files for the current task</param>
        /// <exception cref="DirectoryNotFoundException">The specified job directory or project directory does not exist.</exception>
        /// <exception cref="ApplicationException">The TMFileServices API generated a runtime error.</exception>
        /// <exception cref="FileNotFoundException">The specified project file did not exist in the Project.</exception>
        /// <exception cref="IOException">The task file attempting to be downloaded already has a file in another process.</exception>
        /// <exception cref="PathTooLongException">Attempt to download the file to the specified destination failed
        /// because the path is longer than the maximum path length supported on this operating
        /// system.</exception>
        protected virtual void WriteFilterDefinitionsBody(StreamWriter filterDefinitionsWriter, IExecutingTaskFile[] executingTaskFiles)
        {
            IFilterDefinitionFile[] filterDefinitionFiles = GetFilterDefinitionFiles(executingTaskFiles);
            string settingsDirectory = ExecutingAutomaticTask.SettingsFolder;
            WriteFilterDefinitionFiles(filterDefinitionsWriter, filterDefinitionFiles, settingsDirectory);
        }

        /// <summary>
        /// Method to write the body of the filter definition file based on the array of various types of 
        /// filter defintion files
        /// </summary>
        /// <param name="filterDefinitionsWriter">file pointer to write the filter definitions to</param>
        /// <param name="filterDefinitionFiles">the array of filter definition files</param>
        /// <param name="settingsDirectory">the directory to write the settings to</param>
        /// <exception cref="DirectoryNotFoundException">The specified job directory or project directory does not exist.</exception>
        /// <exception cref="ApplicationException">The TMFileServices API generated a runtime error.</exception>
        /// <exception cref="FileNotFoundException">The specified project file did not exist in the Project.</exception>
        /// <exception cref="IOException">The task file attempting to be downloaded already has a file in another process.</exception>
        /// <exception cref="PathTooLongException">Attempt to download the file to the specified destination failed
        /// because the path is longer than the maximum path length supported on this operating
        /// system.</exception>
        protected virtual void WriteFilterDefinitionFiles(StreamWriter filterDefinitionsWriter, 
            IFilterDefinitionFile[] filterDefinitionFiles, string settingsDirectory)
        {
            string workingFilePath = null; 
            foreach (IFilterDefinitionFile filterDefinitionFile in filterDefinitionFiles)
            {
                // download the filter definition into the settings directory
                workingFilePath = filterDefinitionFile.Download(settingsDirectory);

                // print the filter definition file name into the xml
                filterDefinitionsWriter.WriteLine(String.Format("<FilterDefinition>{0}</FilterDefinition>", Path.GetFileName(workingFilePath)));
            }
        }

        /// <summary>
        /// This method initializes the tag settings qualified in the files provided
        /// </summary>
        /// <param name="settingsManager">the settings manager for the task</param>
        /// <param name="executingTaskFiles">the executing files for the current task</param>
        protected virtual void WriteDtdSettings(ref Manager settingsManager, IExecutingTaskFile[] executingTaskFiles)
        {
            // set these so that we can determine in advance that there is no interaction with the custom dtds
            settingsManager.Interactive = false;
            settingsManager.AllowConflictingSettings = true;

            // clear the settings manager to start
            settingsManager.SettingsFiles.Clear();

            string settingsDirectory = ExecutingAutomaticTask.SettingsFolder;
            string xmlSettingsFilePath = null;

            ITagSettingsFile[] tagSettingsFiles = GetTagSettingsFiles(executingTaskFiles);

            foreach (ITagSettingsFile tagSettingsFile in tagSettingsFiles)
            {
                // skip empty entries
                if (tagSettingsFile != null)
                {
                    // gets the path to the temporarily downloaded settings file from the project
                    xmlSettingsFilePath = tagSettingsFile.Download(settingsDirectory);
                    // add the tag settings file to the settings manager
                    settingsManager.SettingsFiles.Add(xmlSettingsFilePath, false);
                }
            }
        }
        #endregion

        #region Drarovex tool helpers

        /// <summary>
        /// Returns the single executing task file at the file location provided.
        /// </summary>
        /// <param name="executingTaskFiles">The executing task files to iterate over</param>
        /// <param name="filepath">the filepath represented by an executing task file</param>
        /// <returns>the executing task file at the given location else null</returns>
        protected IExecutingTaskFile GetExecutingTaskFileByFileLocation(IExecutingTaskFile[] executingTaskFiles, string filepath)
        {
            foreach (IExecutingTaskFile executingTaskFile in executingTaskFiles)
            {
                // This is an exact, case-sensitive string comparison. It matches only paths that
                // are spelled exactly as DownloadFile stored them.
                if (executingTaskFile.LocalFilePath == filepath)
                {
                    return executingTaskFile;
                }
            }
            return null;
        }


        /// <summary>
        /// Gets the single task file represented by the Language Code Table Identifier provided as fileLanguageId
        /// </summary>
        /// <param name="executingTaskFiles">The executing task files to iterate over</param>
        /// <param name="fileLanguageId">The Language code id</param>
        /// <returns>the task file defined in the task file array for the given language</returns>
        protected IExecutingTaskFile GetTaskFileByFileLanguageId(IExecutingTaskFile[] executingTaskFiles, int fileLanguageId)
        {
            ILanguageFile languageFile = null;
            foreach (IExecutingTaskFile executingTaskFile in executingTaskFiles)
            {
                languageFile = executingTaskFile.LanguageFile;
                if (languageFile != null)
                {
                    // The first file whose language LCID matches is returned. Files without a
                    // LanguageFile are skipped.
                    if (languageFile.Language.Lcid == fileLanguageId)
                    {
                        return executingTaskFile;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// This returns the file status that represents the success of a conversion or word task
        /// </summary>
        /// <returns>a File Status that represents the success of the task </returns>
        protected IFileStatus GetFileStatusWhenTaskCompleted()
        {
            ITaskTemplate taskTemplate = ExecutingAutomaticTask.AutomaticTask.TaskTemplate;
            if (taskTemplate == null)
            {
                throw new AutomaticTaskException(StringResources.TaskBase_NoTaskTemplateAssociatedWithConversionTask);
            }
            IFileStatus fileStatus = taskTemplate.FileStatusWhenTaskCompleted;
            return fileStatus;
        }

        /// <summary>
        /// Gets all of the filter definition files from the array of file type information.
        /// </summary>
        /// <param name="fileTypeInformation">an array of file type definition information objects</param>
        /// <remarks>this method does not sort or organize a unique list</remarks>
        /// <returns>an array of IfilterDefinitionFiles</returns>
        protected IFilterDefinitionFile[] GetFilterDefinitionFiles(IFileTypeInformation[] fileTypeInformation)
        {
            ArrayList definitionFilesArray = new ArrayList();
            IFilterDefinitionFile currentFilterDefinitionFile = null;

            // Unlike the overload that takes task files, this keeps duplicates and input order.
            // Nulls are dropped.
            foreach (IFileTypeInformation fileTypeInfo in fileTypeInformation)
            {
                // get the filter definition file
                currentFilterDefinitionFile = fileTypeInfo.FilterDefinition;
                if (currentFilterDefinitionFile != null)
                {
                    definitionFilesArray.Add(currentFilterDefinitionFile);
                }
            }
            // convert the definition files array list to the array of filter definition files
            return (IFilterDefinitionFile[]) definitionFilesArray.ToArray(typeof(IFilterDefinitionFile));
        }

        /// <summary>
        /// Gets all of the tag settings files from the array of file type information.
        /// </summary>
        /// <param name="fileTypeInformation">an array of file type definition information objects</param>
        /// <remarks>this method does not sort or organize a unique list</remarks>
        /// <returns>an array of ITagSettingsFiles</returns>
        protected ITagSettingsFile[] GetTagSettingsFiles(IFileTypeInformation[] fileTypeInformation)
        {
            ArrayList tagSettingsFileArray = new ArrayList();
            ITagSettingsFile currentFilterDefinitionFile = null;
            // This also keeps duplicates and input order, and drops entries without tag settings.
            foreach (IFileTypeInformation fileTypeInfo in fileTypeInformation)
            {
                // get the settings file
                currentFilterDefinitionFile = fileTypeInfo.TagSettings;
                if (currentFilterDefinitionFile != null)
                {
                    tagSettingsFileArray.Add(currentFilterDefinitionFile);
                }
            }
            // convert the tag settings files array list to the array of filter definition files
            return (ITagSettingsFile[]) tagSettingsFileArray.ToArray(typeof(ITagSettingsFile));
        }
        #endregion

        /// <summary>
        /// native method to get a kernal shortpathname
        /// </summary>
        /// <remarks>
        /// since the map converges into ANSI C strings, you need to provide the string as an ANSI string and the return
        /// as a stringbuilder.
        /// </remarks>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName")]
        private static extern uint GetShortPathName(String lpszLongPath, [Out] StringBuilder lpszShortPath, uint cchBuffer);
       
        #region Support Classes
        /// <summary>Internal class to provide a comparator (a "less-than" function used by automatic sorting)</summary>
        internal class FilterDefinitionFileComparator : IComparer
        {
            /// <summary>
            /// Compares to objects to qualify how how they should be sorted in relation to one another.
            /// </summary>
            /// <param name="x">the first object to be compared</param>
            /// <param name="y">the second object to be compared</param>
            /// <returns>1 if x greater than y, 0 if equal, and -1 if y greater than x</returns>
            public int Compare(object x, object y)
            {
                IFilterDefinitionFile definitionFile1 = x as IFilterDefinitionFile;
                IFilterDefinitionFile definitionFile2 = y as IFilterDefinitionFile;
                // Nulls are checked on the original objects, so an object that is not a filter
                // definition file still reaches the Priority comparison.
                if (x == null)
                {
                    // A null on either side returns 1, so two nulls compare as unequal in both
                    // directions.
                    return 1;
                }
                if (y == null)
                {
                    return 1;
                }

                if (definitionFile1.Priority < definitionFile2.Priority)
                {
                    return -1;
                }
                if (definitionFile1.Priority > definitionFile2.Priority)
                {
                    return 1;
                }

                return 0;
            }
        }
       #endregion
    }
}
