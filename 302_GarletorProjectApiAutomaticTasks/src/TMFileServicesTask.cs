using System;

using Garletor.ProjectApi;
using Garletor.ProjectApi.Helpers;
using Garletor.Core.Globalization;

using Drarovex.Interop.TMFileServices;



namespace Garletor.ProjectApi.AutomaticTasks
{
	/// <summary>
	/// Summary description for TMFileServicesTask.
	/// </summary>
	public class TMFileServicesTask : TaskBase
	{
		#region private Fields
		private TM _tmType;
		private int _tmIndex;
		private bool _shouldInitialiseTask = false;
		private string _initConfigXml;
		private Drarovex.Interop.TMFileServices.ITask _tmfsTask;
		private Drarovex.Interop.TMFileServices.ITaskSettings _tmfsTaskSettings;
		private TMFSHelper _tmfsHelper;
		private ProjectTranslationMemoryOptions _options;
		private PackageReportOptions _reportOptions;
		#endregion

        /// <summary>
        /// Default ctor, sets ShouldWriteFilterDefinitions to true
        /// </summary>
        public TMFileServicesTask()
            : base()
        {
            this.ShouldWriteFilterDefinitions = true;
        }

		#region Public Properties
		/// <summary>
		/// Controls whether initialisation should be performed.
		/// Default is false (which means InitConfigXml will not be used).
		/// </summary>
		public bool ShouldInitialiseTask
		{
			get { return _shouldInitialiseTask; }
			set { _shouldInitialiseTask = value; }
		}

		/// <summary>
		/// Gets or sets the configuration XML used during initialisation
		/// of a task.
		/// </summary>
		public string InitConfigXml
		{
			get { return _initConfigXml; }
			set { _initConfigXml = value; }
		}

		/// <summary>
		/// Specifies TM type to be opened.
		/// </summary>
		public TM TmType
		{
			get { return _tmType; }
			set { _tmType = value; }
		}

		/// <summary>
		/// Index of the reference TM to be opened when TmType 
		/// is set to TM.Reference; ignored otherwise.
		/// </summary>
		public int TmIndex
		{
			get { return _tmIndex; }
			set { _tmIndex = value; }
		}

		/// <summary>
		/// COM interface to an implementation of the TMFileServices API.
		/// </summary>
		public Drarovex.Interop.TMFileServices.ITask TMFSTask
		{
			get { return _tmfsTask; }
			set { _tmfsTask = value; }
		}

		/// <summary>
		/// COM interface to an implementation of the TMFileServices API.
		/// </summary>
		public Drarovex.Interop.TMFileServices.ITaskSettings TMFSTaskSettings
		{
			get { return _tmfsTaskSettings; }
			set { _tmfsTaskSettings = value; }
		}

		/// <summary>
		/// Exposes PTMO options to policy layer
		/// </summary>
		public ProjectTranslationMemoryOptions Options
		{
			get { return _options; }
		}

		/// <summary>
		/// Report-related options for this TM
		/// </summary>
		public PackageReportOptions ReportOptions
		{
			get { return _reportOptions; }
		}
		#endregion

		#region Required Overrides
		/// <summary>
		/// This method has been overriden. 
		/// </summary>
		protected override void ProcessCategoryFiles(IExecutingTaskFile[] categoryFiles)
		{
			// Initialise our COM object and register it with EventListener
			_tmfsHelper.TMFSTask = _tmfsTask;
			_tmfsHelper.TMFSTaskSettings = _tmfsTaskSettings;
			// Event registration must happen before Execute so progress, error and cancel
			// callbacks reach the handlers below.
			_tmfsHelper.RegisterWithEvents(true, true, false);

			if (this.ShouldInitialiseTask)
			{
				// If files fail due to empty TM and ITD filter, this will return false 
				if(!_tmfsHelper.InitialiseTMFSTask(categoryFiles, _initConfigXml, ExecutingAutomaticTask.SettingsFolder))
				{
					return;
				}
			}

			SetTaskSettings();
            
			// An empty document list ends the step before any memory is opened, so no close is
			// needed either; invalid and ITD files have already advanced progress in that case.
			if(!PopulateTaskDocuments(categoryFiles))
			{
				return;
			}

			// The memory is opened inside the try so CloseTranslationMemory runs even when opening
			// fails partway or execution throws, including on cancellation.
			try
			{
				OpenTranslationMemory( this.CurrentLanguage );
				ExecuteTask();
			}
			finally
			{
				CloseTranslationMemory();
			}
		} // ProcessCategoryFiles()

		protected virtual void SetTaskSettings()
		{
            if (this.ShouldWriteFilterDefinitions)
            {
                _tmfsHelper.AttachFilterSettingManagers(this.FilterManager, this.SettingsManager);
            }			
		}

		protected virtual bool PopulateTaskDocuments(IExecutingTaskFile[] categoryFiles)
		{
			// Clear any previous documents
			_tmfsHelper.TMFSTask.Documents.Clear();
			// Kept so the document callbacks can map a service file name back to its executing
			// task file.
			this.CurrentCategoryFiles = categoryFiles;
			
			foreach(IExecutingTaskFile etf in categoryFiles)
			{
				if(IsTaskFileValid(etf))
				{
					// ITD files are never sent to the service; like invalid files they only
					// advance the progress position here.
					bool shouldSkipITDFile = (null != etf.TranslatableFile && etf.TranslatableFile.IsITD);
					if(!shouldSkipITDFile)
					{
						_tmfsHelper.AddDocument(etf.LocalFilePath);
						continue;
					}
				}
				// Progress advances immediately only for files that will not be processed; added
				// documents advance it later from the after-process or error callback.
				IncrementCurrentPosition(1);
			}

			if(this.TMFSTask.Documents.Count == 0)
			{
				return false;
			}

			return true;
		}

		protected virtual void OpenTranslationMemory(Language targetLanguage)
		{
			OpenTranslationMemory(null, targetLanguage);
		}

		protected virtual void OpenTranslationMemory(string userId, Language targetLanguage)
		{
			try
			{
				switch(_tmType)
				{
					case TM.Template:
						_tmfsHelper.OpenTemplateTm();
						break;
					case TM.Master:
						_tmfsHelper.OpenMasterTm(targetLanguage, userId);
						break;
					case TM.Reference:
						// TmIndex is used only for the reference memory.
						_tmfsHelper.OpenReferenceTm(_tmIndex, targetLanguage, userId);
						break;
					case TM.Project:
						_tmfsHelper.OpenProjectTm(targetLanguage, userId);
						break;
					case TM.ParameterizedProject:
						// Only this case reads Options; GetLocation is looked up by the target
						// language's LCID to find the memory file path.
						_tmfsHelper.OpenProjectTm(Options.GetLocation(targetLanguage.Lcid).GetTmwFilePath(), targetLanguage, userId);
						break;
					default:
						throw new AutomaticTaskException(StringResources.TMFileServicesTask_TmTypeUndetermined);
				}
			}
			catch(TaskFailedException tfe)
			{
				//the TaskFailedException can be thrown by some of the Open[X]Tm overrides and subclass implementations,
				//and should be bubbled up from here instead of handling it by HandleTmOpenException(). HandleTmOpenException()
				//should handle exceptions that may occur when trying to open the TM, not other exceptions.
				throw tfe;
			}
			catch(Exception eOTM)
			{
				// The base handler rethrows, but a subclass may swallow the error, in which case
				// ExecuteTask runs against an unopened memory.
				HandleTmOpenException(eOTM);
			}
		}

		protected virtual void ExecuteTask()
		{
			try
			{
				CheckLicense();
				_tmfsHelper.Execute();
			}
			catch(Exception e)
			{
				// The base handler wraps and rethrows, so a subclass that swallows here lets
				// execution continue to the cancel check.
				HandleTaskExecutionException(e);
			}
			// Checked after execution so a cancel set through the event callbacks' cancelTask flag
			// still surfaces as an exception once the service returns.
			ThrowIfCancelRequested();
		}

		protected virtual void CheckLicense()
		{
			// This is a no-op, to be overridden by subclasses as needed
		}

		protected virtual void CloseTranslationMemory()
		{
			_tmfsHelper.CloseTm();
		}

		protected virtual void HandleTaskExecutionException(Exception e)
		{
			throw new ApplicationException(StringResources.TMFileServicesTask_ExceptionThrownDuringExecution, e);
		}
		
		protected virtual void HandleTmOpenException(Exception e)
		{
			throw e;
		}

		protected virtual Categorizer[] CreateCategorizers()
		{
			Categorizer[] categorizers =  {
											  //Group task files using the same master TM together.
											  new Categorizer(DefaultCategorizers.GroupByTmSettings)
										  };
			return categorizers;
		}
		#endregion

		#region TMFileServices Specific Members
        protected override void ReleaseAllComObjects()
        {
            this.ReleaseTmfsTaskObject();
        }
        #endregion

        #region TMFSEventHandlers.AfterProcessDocumentHandler

        protected virtual void OnAfterProcessDocument(string filename, int segments, int words, int characters, ref bool cancelTask)
		{
            // Setting cancelTask from CancelRequested on each callback is how a cancel request
            // reaches the running service.
            cancelTask = this.CancelRequested;

			IExecutingTaskFile execTaskFile = GetExecutingTaskFileByFileLocation(this.CurrentCategoryFiles, filename);
            int fileRange = this.GetFileRange(execTaskFile);
            
            this.IncrementProgress(fileRange);
		}
		#endregion

		#region TMFSEventHandlers.ErrorProcessDocument

        /// <summary>
        /// Implementation of TMFSEventHandlers ErrorProcessDocument, stores error details with
        /// the file where the error occurred
        /// </summary>
        protected virtual void OnErrorProcessDocument(string filename, string errorDescription, int errorNumber, ref bool cancelTask)
		{
            cancelTask = this.CancelRequested;

			IExecutingTaskFile execTaskFile = GetExecutingTaskFileByFileLocation(this.CurrentCategoryFiles, filename);
            // The failure is recorded on the file while processing continues; progress still
            // advances by the file's range so the total stays consistent.
            execTaskFile.Fail(errorDescription, null);

			int fileRange = this.GetFileRange(execTaskFile);  
			
            this.IncrementProgress(fileRange);
        }

        #endregion

        #region TMFSEventHandlers.ReportProgress
        
        protected virtual void OnProgressReport(string fileName, int activeFileNumber, int filePercentDone, int jobPercentDone, ref bool cancelTask)
		{
            cancelTask = this.CancelRequested;
        }

        #endregion

        protected void ReleaseTmfsTaskObject()
        {
			if(null != _tmfsTask)
			{
				ComHelper.ReleaseComObject(_tmfsTask);
			}
			// Cleared even when already null so a later release call is a no-op.
			_tmfsTask = null;
        }
	}
}
