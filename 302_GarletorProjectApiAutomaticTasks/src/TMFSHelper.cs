using Garletor.Core.Globalization;
using Drarovex.Interop.FilterManager;
using Drarovex.Interop.SettingsManager;
using Drarovex.Interop.TMFileServices;
using Garletor.ProjectApi.Helpers;

using System;
using System.Collections;
using System.Diagnostics;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// Encapsulates and extends the TMFileServices COM component to perform alignment/arbitrary TM operations.
    /// </summary>
    public class TMFSHelper
    {
        #region Events
        /// <returns>Information about each file as it is processed.</returns>
        public event _ITMFileServicesEvents_OnAfterProcessDocumentExEventHandler DocumentProcessed;
        /// <returns>Error information about a file that could not be processed.</returns>
        public event _ITMFileServicesEvents_OnErrorProcessDocumentEventHandler InvalidDocumentProcessed;
        /// <returns>Information about the process status of a segment/file/project.</returns>
        public event _ITMFileServicesEvents_OnProgressReportEventHandler SegmentProcessed;
        #endregion

        #region Members
        /// <summary>
        /// A stopwatch used to time the TM file services calls
        /// </summary>
        public static Stopwatch TMFSStopWatch = new Stopwatch();
        /// <summary>
        /// This must be assigned through TMFSTask before any initialise, document or memory method
        /// runs, as all of them dereference it.
        /// </summary>
        private Drarovex.Interop.TMFileServices.ITask _tmfsTask;
        /// <summary>
        /// This must be assigned before AttachFilterSettingManagers or before opening a memory with
        /// non-empty settings.
        /// </summary>
        private Drarovex.Interop.TMFileServices.ITaskSettings _tmfsTaskSettings;
        /// <summary>
        /// Holds the restore state of the memory opened last; opening a second memory before
        /// CloseTm overwrites it, so that earlier state is never restored.
        /// </summary>
        private OpenTranslationMemoryState _state;
        private string _initConfigXml;
        private string _tmSettings;
        private string _auxiliaryFilePath;
        /// <summary>
        /// Records only the styles this helper added, so CloseTm removes those and leaves any
        /// styles that were already present.
        /// </summary>
        private ArrayList _nonTranslatableParagraphs;
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="project"></param>
        public TMFSHelper(IProject project)
        {
            _project = project;
            // An empty string means no settings, which makes the open methods skip the
            // non-translatable style setup.
            _tmSettings = "";
        }

        #region Public Methods & Properties
        /// <returns>The current project.</returns>
        public IProject Project
        {
            get { return _project; }
        }

        /// <returns>The current TMFS Task.</returns>
        public Drarovex.Interop.TMFileServices.ITask TMFSTask
        {
            get { return _tmfsTask; }
            set { _tmfsTask = value; }
        }

        /// <returns>The current TMFS Task Settings.</returns>
        public Drarovex.Interop.TMFileServices.ITaskSettings TMFSTaskSettings
        {
            get { return _tmfsTaskSettings; }
            set { _tmfsTaskSettings = value; }
        }

        /// <returns>The current ProjectFile's TranslationMemorySettingsXml</returns>
        public string TmSettings
        {
            get { return _tmSettings; }
            set { _tmSettings = value; }
        }

        /// <returns>The current TMFS initialisation xml</returns>
        public string InitConfigXml
        {
            get { return _initConfigXml; }
            set { _initConfigXml = value; }
        }

        /// <returns>The location for temporary or backup TM's</returns>
        public string AuxiliaryFilePath
        {
            get { return _auxiliaryFilePath; }
            set { _auxiliaryFilePath = value; }
        }

        /// <summary>
        /// </summary>
        /// <param name="propertyFiles">An array of IExecutingTaskFile to
        /// examine for their TranslationMemorySettings</param>
        /// <param name="initConfigXml">XmlDocument.Xml initialisation task 
        /// configuration</param>
        /// <param name="auxiliaryFilePath">The path to move any temporary
        /// or backup stores TM pointed to by TranslationMemoryPath</param>
        /// <remarks>
        /// As of Service Release 1 this method is only useful for 
        /// analysis/align tasks as the export task does not yet support the use
        /// of a TranslationMemorySettings property
        /// </remarks>
        /// <returns></returns>
        public bool InitialiseTMFSTask(IExecutingTaskFile[] propertyFiles, string initConfigXml, string auxiliaryFilePath)
        {
            bool result = false;

            // The first file that initialises without an exception is used; later files are not
            // examined, and errors from earlier ones are discarded.
            foreach (IExecutingTaskFile file in propertyFiles)
            {
                try
                {
                    InitialiseTMFSTask(file, initConfigXml, auxiliaryFilePath);
                    result = true;
                }
                catch
                {
                    continue;
                }

                break;
            }

            // False means every file threw, or the array was empty.
            return result;
        }

        /// <summary>
        /// </summary>
        /// <param name="taskFile">An IExecutingTaskFile to get a 
        /// TranslationMemorySettings property value from.</param>
        /// <param name="initConfigXml">XmlDocument.Xml initialisation task 
        /// configuration</param>
        /// <param name="auxiliaryFilePath">The path to move any temporary
        /// or backup stores TM pointed to by TranslationMemoryPath</param>
        /// <remarks>
        /// As of Service Release 1 this method is only useful for 
        /// analysis/align tasks as the export task does not yet support the use
        /// of a TranslationMemorySettings property
        /// </remarks>
        public void InitialiseTMFSTask(IExecutingTaskFile taskFile, string initConfigXml, string auxiliaryFilePath)
        {
            ITranslatableFile translatableFile = taskFile.TranslatableFile;
            if (translatableFile == null)
            {
                string msg = StringResources.TMFSHelper_FileNotTranslatable;

                IProjectFile projectFile = taskFile.ProjectFile;
                if (projectFile != null)
                {
                    msg = string.Format(StringResources.TMFSHelper_SpecifiedFileNotTranslatable, projectFile.FilenameInProject);
                }

                // The message names the project file when there is one and falls back to a generic
                // message otherwise.
                throw new TaskFailedException(msg);
            }

            ISettingsGroup settingsGroup = translatableFile.Settings;
            string tmSettings = settingsGroup.TranslationMemorySettingsXml;

            InitialiseTMFSTask(tmSettings, initConfigXml, auxiliaryFilePath);
        }

        /// <summary>
        /// </summary>
        /// <param name="settingXml">This should be the value of the
        /// TranslationMemorySettings value from the TmSettings property</param>
        /// <param name="initConfigXml">XmlDocument.Xml initialisation task 
        /// configuration</param>
        /// <param name="auxiliaryFilePath">The path to move any temporary
        /// or backup stores TM pointed to by TranslationMemoryPath</param>
        /// <remarks>
        /// As of Service Release 1 this method is only useful for 
        /// analysis/align tasks as the export task does not yet support the use
        /// of a TranslationMemorySettings property
        /// </remarks>
        public void InitialiseTMFSTask(string settingXml, string initConfigXml, string auxiliaryFilePath)
        {
            _tmSettings = settingXml;
            _initConfigXml = initConfigXml;
            _auxiliaryFilePath = auxiliaryFilePath;

            // AND, finally, initialise the TMFS object with this config and our settings 
            Initialiser init = new Initialiser("Garletor.ProjectApi.AutomaticTasks.InitConfig.dll", _initConfigXml, _tmSettings);
            // The settings are stored before initialising, so they are kept even if Initialise
            // throws.
            init.Initialise(_tmfsTask, _auxiliaryFilePath);
        }

        /// <summary>
        /// </summary>
        /// <param name="filterManager"></param>
        /// <param name="settingsManager"></param>
        public void AttachFilterSettingManagers(Drarovex.Interop.FilterManager.FilterManager filterManager, Drarovex.Interop.SettingsManager.Manager settingsManager)
        {
            // The casts through object let the COM runtime's QueryInterface decide whether the
            // interop types are compatible, rather than a compile-time conversion.
            TMFSTaskSettings.FilterManager = (Drarovex.Interop.TMFileServices.IFilterManager)(object)filterManager;
            TMFSTaskSettings.SettingsManager = (Drarovex.Interop.TMFileServices.IManager)(object)settingsManager;
        }

        /// <summary>
        /// </summary>
        /// <param name="filename"></param>
        public void AddSingleDocument(string filename)
        {
            // Clearing first guarantees the task processes exactly this one document.
            TMFSTask.Documents.Clear();
            AddDocument(filename);
        }

        /// <summary>
        /// </summary>
        /// <param name="files"></param>
        public void AddDocuments(IExecutingTaskFile[] files)
        {
            foreach (IExecutingTaskFile eft in files)
            {
                AddDocument(eft.LocalFilePath);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="filename"></param>
        public void AddDocument(string filename)
        {
            TMFSTask.Documents.Add(filename);
        }
        #endregion

        #region TM Services
        /// <summary>
        /// </summary>
        public void OpenTemplateTm()
        {
            // The template memory always uses index 0 and the project's source language; its state
            // replaces any earlier one.
            OpenTm(Project.TemplateTranslationMemory, 0, Project.SourceLanguage, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="targetLanguage"></param>
        /// <returns></returns>
        public ITranslationMemory OpenMasterTm(Language targetLanguage, string userId)
        {
            ITranslationMemory translationMemory = Project.MasterTranslationMemory;
            return OpenTm(translationMemory, 0, targetLanguage, userId);
        }

        /// <summary>
        /// </summary>
        /// <param name="tmIndex"></param>
        /// <param name="targetLanguage"></param>
        /// <returns>an ITranslationMemory</returns>
        public ITranslationMemory OpenReferenceTm(int tmIndex, Language targetLanguage, string userId)
        {
            ITranslationMemory translationMemory = Project.ReferenceTranslationMemory;
            return OpenTm(translationMemory, tmIndex, targetLanguage, userId);
        }

        /// <summary>
        /// </summary>
        /// <param name="targetLanguage"></param>
        /// <returns></returns>
        public ITranslationMemory OpenProjectTm(Language targetLanguage, string userId)
        {
            ITranslationMemory translationMemory = Project.ProjectTranslationMemory;
            return OpenTm(translationMemory, 0, targetLanguage, userId);
        }

        /// <summary>
        /// </summary>
        /// <param name="tmwFilePath"></param>
        /// <param name="targetLanguage"></param>
        public void OpenProjectTm(string tmwFilePath, Language targetLanguage, string userId)
        {
            // An empty or missing user ID falls back to a fixed default for file-based memories.
            if ((userId == null) || (userId == string.Empty)) { userId = "SYNERGY"; }

            // The stopwatch is static and only started and stopped here, so it adds up time across
            // every helper instance until it is reset.
            TMFSStopWatch.Start();
            _state = TranslationMemoryHelper.OpenFileBasedTranslationMemory(
                Project.Server.Application,
                _tmfsTask,
                tmwFilePath,
                userId,
                tmaTmAccessMode.tmaTmAccessTranslationMemory,
                null,
                targetLanguage.Lcid);
            TMFSStopWatch.Stop();

            // Style setup reads the memory settings, so it runs only after an initialise has
            // supplied them.
            if (_tmSettings != "")
            {
                _nonTranslatableParagraphs = SetNonTranslatableParagraphs(_tmSettings);
            }
        }
        #endregion

        #region Execute
        /// <exception cref="Exception">Occurs if there was a problem when running the task.</exception>
        public void Execute()
        {
            TMFSStopWatch.Start();
            // Any exception thrown by the engine propagates, and the stopwatch is then left
            // running.
            _tmfsTask.Execute();
            TMFSStopWatch.Stop();
        }
        #endregion

        #region CloseTm
        /// <summary>
        /// Disposes the underlying ITask object and restores any temporarily held 
        /// ITranslationMemory objects.
        /// </summary>
        public void CloseTm()
        {
            // Styles are removed before the memory is closed, so the task settings return to their
            // state before this helper added them.
            if (_nonTranslatableParagraphs != null)
            {
                ResetNonTranslatableParagraphs(_nonTranslatableParagraphs);
            }

            _tmfsTask.CloseTranslationMemory();

            if (_state != null)
            {
                // The state is cleared whether or not a restore was needed, so a second CloseTm
                // does not restore it twice.
                if (_state.ShouldRestore)
                {
                    _state.Restore();
                }

                _state = null;
            }
        }
        #endregion

        #region Utility Methods
        private ITranslationMemory OpenTm(
            ITranslationMemory translationMemory, int tmIndex, Language targetLanguage, string userId)
        {
            IPhysicalTranslationMemory[] physicalTranslationMemories =
                translationMemory.GetPhysicalTranslationMemories(targetLanguage);
            // A negative index is not rejected here and fails at the array access instead; for
            // example, index 2 with two physical memories is rejected.
            if (tmIndex >= physicalTranslationMemories.Length)
            {
                throw new TaskFailedException(StringResources.TMFSHelper_RequestedTmOutOfRange);
            }
            if ((userId == null) || (userId == string.Empty))
            {
                // Without a caller ID, the chosen physical memory's own default user is used.
                userId = physicalTranslationMemories[tmIndex].DefaultUserId;
            }

            TMFSStopWatch.Start();
            _state = TranslationMemoryHelper.OpenTranslationMemory(
                Project.Server.Application,
                _tmfsTask,
                physicalTranslationMemories[tmIndex],
                userId,
                tmaTmAccessMode.tmaTmAccessTranslationMemory,
                null,
                targetLanguage.Lcid);
            TMFSStopWatch.Stop();

            if (_tmSettings != "")
            {
                _nonTranslatableParagraphs = SetNonTranslatableParagraphs(_tmSettings);
            }

            // The logical memory passed in is returned, not the physical memory that was opened.
            return translationMemory;
        }

        private void ResetNonTranslatableParagraphs(ArrayList nonTranslatableParagraphs)
        {
            foreach (string s in nonTranslatableParagraphs)
            {
                _tmfsTaskSettings.NonTranslatableParagraphs.Remove(s);
            }
        }

        private ArrayList SetNonTranslatableParagraphs(string tmSettings)
        {
            // The field is reset each time, so calling this again forgets styles added earlier,
            // and those would not be removed on close.
            _nonTranslatableParagraphs = new ArrayList();

            System.Xml.XmlDocument xmlSettings = new System.Xml.XmlDocument();
            xmlSettings.LoadXml(tmSettings);
            System.Xml.XmlNodeList xmlParagraphs = xmlSettings.SelectNodes("/TranslationMemorySettings/NonTranslatableParagraphs/Style");

            foreach (System.Xml.XmlNode xmlParagraph in xmlParagraphs)
            {
                // A Style element without a Name attribute causes a NullReferenceException here.
                string name = xmlParagraph.Attributes.GetNamedItem("Name").Value;

                bool exists = false;
                foreach (string s in _tmfsTaskSettings.NonTranslatableParagraphs)
                {
                    if (s == name)
                    {
                        exists = true;
                        break;
                    }
                }
                // Only styles that are not already present are added and recorded, so CloseTm
                // never removes a style this helper did not add.
                if (!exists)
                {
                    _tmfsTaskSettings.NonTranslatableParagraphs.Add(name);
                    _nonTranslatableParagraphs.Add(name);
                }
            }
            return _nonTranslatableParagraphs;
        }

        /// <summary>
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="segments"></param>
        /// <param name="words"></param>
        /// <param name="characters"></param>
        /// <param name="cancelTask"></param>
        protected virtual void OnAfterProcessDocument(string filename, int segments, int words, int characters, ref bool cancelTask)
        {
            // This throws a NullReferenceException when no handler is subscribed.
            DocumentProcessed(filename, segments, words, characters, ref cancelTask);
        }

        /// <summary>
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="errorDescription"></param>
        /// <param name="errorNumber"></param>
        /// <param name="cancelTask"></param>
        protected virtual void OnErrorProcessDocument(string filename, string errorDescription, int errorNumber, ref bool cancelTask)
        {
            // This throws a NullReferenceException when no handler is subscribed.
            InvalidDocumentProcessed(filename, errorDescription, errorNumber, ref cancelTask);
        }

        /// <summary>
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="activeFileNumber"></param>
        /// <param name="filePercentDone"></param>
        /// <param name="jobPercentDone"></param>
        /// <param name="cancelTask"></param>
        protected virtual void OnProgressReport(string fileName, int activeFileNumber, int filePercentDone, int jobPercentDone, ref bool cancelTask)
        {
            // This throws a NullReferenceException when no handler is subscribed.
            SegmentProcessed(fileName, activeFileNumber, filePercentDone, jobPercentDone, ref cancelTask);
        }

        private IProject _project;
        #endregion
    }
}
