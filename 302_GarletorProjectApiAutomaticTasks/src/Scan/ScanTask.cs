using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi.AutomaticTasks.Scan;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.AutomaticTasks.Tasks.Scan;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Scan
{   
    // The file type information of the framework's definitions, not the older project API's.
    using IFileTypeInformation = Garletor.FileTypeSupport.Framework.IntegrationApi.IFileTypeInformation;

    /// <summary>
    ///     Class implementing the Scan automatic task.
    /// </summary>
    internal class ScanTask : AbstractFileLevelAutomaticTaskImplementation
    {
        #region --- Private Fields ---
        private readonly ISettingsSyncronizer _settingsSyncronizer;
        #endregion

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="ScanTask" /> class.
        /// </summary>
        public ScanTask() : base(false)
        {
            _settingsSyncronizer = new SettingsSyncronizer();            
        }

        
        #endregion

        #region Override from AbstractFileLevelAutomaticTaskImplementation

        /// <summary>
        ///     Main method of the <see cref="ScanTask" /> implementing the scan file logic.
        /// </summary>
        /// <param name="executingTaskFile"></param>
        protected override void ProcessFile(IExecutingTaskFile executingTaskFile)
        {
            // With no translatable file there is nothing to scan, so the file is only marked
            // complete.
            ITranslatableFile file = executingTaskFile.TranslatableFile;
            if (file == null)
            {
                executingTaskFile.Complete();
                return;
            }
            // Non-source files are never scanned and always become reference files.
            if (!file.IsSource)
            {
                file.FileRole = FileRole.Reference;
                executingTaskFile.Complete();
                return;
            }

            SetFileProgress(executingTaskFile,1);
            var project = file.Project;
            IFileTypeManager fileTypeManager = project.FileTypeConfiguration.FilterManager;
            // File type settings must be synced with the project before detection, or the sniffing
            // would use stale settings.
            _settingsSyncronizer.SyncFileTypeManagerSettings(fileTypeManager, project.Settings);
            fileTypeManager.SettingsBundle = project.Settings;
            try
            {
                var ScanMessages = new List<MessageEventArgs>();
                // A merged file is scanned as its first child file, whose file type it takes.
                var mergedFile = file as IMergedTranslatableFile;
                var filePath = mergedFile == null ? executingTaskFile.LocalFilePath : mergedFile.ChildFiles[0].LocalFilePath;
                // Sniff messages are collected instead of reported, so they are shown only when no
                // file type matches.
                Pair<IFileTypeDefinition, SniffInfo> bestResult = fileTypeManager.GetBestMatchingFileTypeDefinition(filePath, delegate(object source, MessageEventArgs e)
                {
                    ScanMessages.Add(e);
                });
                SetFileProgress(executingTaskFile,10);

                if (bestResult != null) //scan passed
                {
                    var info = bestResult.Second;

                    // The remaining "if" block verfies if there is a mismatch between the language set for that file and the language found in the header of the same file
                    LanguageResolver resolver = new LanguageResolver();
                    Action<string, MessageLevel> LogMessage = delegate(string message, MessageLevel level)
                    {
                        executingTaskFile.ReportMessage(ExecutingAutomaticTask.TaskTemplates[0].Name, message, level);
                    };

                    // The check is skipped only for XML file types while IgnoreLangAttr is set.
                    if(ShouldPerformLanguageCheck(bestResult, executingTaskFile, project.Settings)) //don't perform language test if 'IgnoreLanguageAttributes' is True and filetype is XML
                    {
                        bool sourceCheck = resolver.CheckSourceLanguage(info, project.SourceLanguage, LogMessage);
                        if (!sourceCheck) //For source file, if source languages don't match then return, and don't perform further checks.
                        {                            
                            // Returning here leaves FileRole and FilterDefinition as they were,
                            // skips the final 100% progress step, and reports only what the
                            // resolver logged.
                            return;
                        }
                        SetFileProgress(executingTaskFile, 20);
                        bool targetCheck = resolver.CheckTargetLanguage(info, project.TargetLanguages, file, LogMessage);
                        if (!targetCheck) //For target file, if target languages don't match then return, and don't perform further checks.
                        {
                            return;
                        }
                    }

                    SetFileProgress(executingTaskFile, 50);
                    //if we made it past the language checks, then all good, continue to set this file as 'translatable'...
                    file.FilterDefinition = bestResult.First;
                    file.FileRole = FileRole.Translatable;             

                    // Runs after FilterDefinition is set, because the encoding is stored on that
                    // definition's file type information.
                    SetEncodingAsMetaData(bestResult, file.FilterDefinition.FileTypeInformation);
                }
                else //Scan failed, then set the file as non-translatable 
                {
                    SetFileProgress(executingTaskFile,50);
                    executingTaskFile.ReportMessage(StringResources.Scan, 
                                                    StringResources.PreScanning_Failed, 
                                                    MessageLevel.Information);
                    // Every sniff message is reported as a warning with its own level in the text,
                    // whatever that level was.
                    if(ScanMessages.Count > 0)
                    {
                        foreach(var error in ScanMessages)
                        {
                            string errorLevel = ErrorLevelToString(error);

                            executingTaskFile.ReportMessage(error.Origin, string.Format(StringResources.PreScanning_Message, errorLevel, error.Message), MessageLevel.Warning);
                        }
                    }
                    file.FileRole = FileRole.Reference;
                }
            }
            catch (CancelException) 
            {
                // Cancellation is passed on; any other error turns the file into a reference file
                // instead of failing the task.
                throw;
			}
			catch (Exception ex)
			{
				file.FileRole = FileRole.Reference;
                executingTaskFile.ReportMessage(StringResources.Scan, string.Format(StringResources.ScanTask_FileSetToReference, executingTaskFile.LocalFilePath, ex.ToString()), MessageLevel.Information); 
            }            
            SetFileProgress(executingTaskFile, 100);
        }
        private static void SetEncodingAsMetaData(Pair<IFileTypeDefinition, SniffInfo> definition, IFileTypeInformation fileTypeInformation)
        {
            var info = definition.Second;
            string encodingName = Constants.DefaultFileEncoding.WebName;
            // Falls back to the default file encoding when sniffing found no encoding.
            if (info?.DetectedEncoding?.First.Encoding != null)
            {
                encodingName = info.DetectedEncoding.First.Encoding.WebName;
            }
            fileTypeInformation.SetMetaData("DetectedEncoding", encodingName);
        }

        #endregion

        #region --- General Task Helper Methods ---
        /// <summary>
        ///     Sets the progress of the current task.
        /// </summary>
        /// <param name="executingTaskFile"></param>
        /// <param name="percentComplete"></param>
        private void SetFileProgress(IExecutingTaskFile executingTaskFile, int percentComplete)
        {
            var args = new TaskProgressEventArgs(percentComplete);
            OnFileProgress(executingTaskFile, args);
        }
        #endregion

        #region --- Pre-Processing Task Helper Methods ---
        /// <summary>
        /// Maps a sniff error level to display text; an unknown level gives an empty string.
        /// </summary>
        private static string ErrorLevelToString(MessageEventArgs scanError)
        {
            string errorLevelString = string.Empty;

            switch (scanError.Level)
            {
                case ErrorLevel.Error:
                    errorLevelString = StringResources.MessageLevel_Error;
                    break;
                case ErrorLevel.Note:
                    errorLevelString = StringResources.MessageLevel_Note;
                    break;
                case ErrorLevel.Unspecified:
                    errorLevelString = StringResources.MessageLevel_Unspecified;
                    break;
                case ErrorLevel.Warning:
                    errorLevelString = StringResources.MessageLevel_Warning;
                    break;
                default:
                    break;
            }
            return errorLevelString;
        }

        /// <summary>
        /// Defaults to true, so if reading the setting or building the file type information
        /// throws, the language check still runs.
        /// </summary>
        private bool ShouldPerformLanguageCheck(Pair<IFileTypeDefinition, SniffInfo> definition, IExecutingTaskFile executingTaskFile,Garletor.Core.Settings.ISettingsBundle settings)
        {
            bool ret = true;
            try
            {
                bool ignoreXMLLanguageAttribute = settings.GetSettingsGroup<ScanSettings>().IgnoreLangAttr.Value;
                IFileTypeInformation ftInfo = definition.First.ComponentBuilder.BuildFileTypeInformation(string.Empty);
                // Any file type whose definition id contains "XML" counts as XML; the match is
                // case-sensitive.
                bool isXML = ftInfo.FileTypeDefinitionId.Id.Contains("XML");
                if (isXML && ignoreXMLLanguageAttribute)
                {
                    ret = false;
                }
            }
            catch (Exception ex)
            {
                executingTaskFile.ReportMessage(StringResources.Scan, ex.Message, MessageLevel.Information, ex);
            }
            return ret;
        }
        #endregion
    }
}
