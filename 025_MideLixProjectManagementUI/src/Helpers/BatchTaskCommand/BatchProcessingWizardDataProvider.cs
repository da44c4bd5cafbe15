/*
 * Decides which project files a batch task run covers and builds the wizard's shared data for one
 * task template, or for a custom task sequence when the template is null.
 * GetBatchProcessingWizardData calls GetSupportedFiles, which first narrows the selection through
 * GetCompatibleFiles and IsFileCompatible, then through the template's own file filter, asking the
 * user through the message service when some files drop out. The remaining files go to the wizard
 * data builder, and the data it returns is given this provider's template. A null result tells the
 * caller not to open the wizard.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Interfaces;
using System.Collections.Generic;
using System.Linq;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using IProject = Garletor.ProjectApi.IProject;
using ITaskTemplate = Garletor.ProjectApi.ITaskTemplate;
using ITranslatableFile = Garletor.ProjectApi.ITranslatableFile;
using IProjectFile = Garletor.ProjectApi.IProjectFile;
using IBatchProcessingSharedData = Garletor.TranslationStudio.Api.ProjectManagement.IBatchProcessingSharedData;
using ITaskTemplateFileFilter = Garletor.ProjectApi.ITaskTemplateFileFilter;

namespace MideLix.ProjectManagement.UI.Helpers.BatchTaskCommand
{
    public class BatchProcessingWizardDataProvider : IBatchProcessingWizardDataProvider
    {
        #region | Private Fields |

        /// <summary>
        /// The template field is fixed for the provider's lifetime. Null marks a custom task
        /// sequence, as the CustomTaskTemplate flag set below shows.
        /// </summary>
        private readonly IBatchProcessingWizardDataBuilder _batchProcessingWizardDataBuilder;
        private readonly ITaskTemplate _template;
        private readonly IMessageService _messageService;

        #endregion

        #region | Constructor |

        public BatchProcessingWizardDataProvider(IBatchProcessingWizardDataBuilder batchProcessingWizardDataBuilder, ITaskTemplate template, IMessageService messageService)
        {
            _batchProcessingWizardDataBuilder = batchProcessingWizardDataBuilder;
            _template = template;
            _messageService = messageService;
        }

        #endregion

        #region | IBatchProcessingWizardDataProvider |

        public IBatchProcessingSharedData GetBatchProcessingWizardData(IProject project, IList<IProjectFile> selectedFiles)
        {
            var supportedFiles = GetSupportedFiles(selectedFiles);
            // Files selected of which none is taken (none supported, none compatible, or the user declined to run on
            // the others) start no wizard; no file selected is the whole project (an empty array to the builder).
            if (supportedFiles == null || (selectedFiles != null && selectedFiles.Any() && supportedFiles.Count == 0))
                return null;

            // The builder also receives the template, yet TaskTemplate is still set on the result
            // below, so the returned data carries this provider's template whatever the builder
            // stored.
            var sharedData = _batchProcessingWizardDataBuilder.TryCreateBatchProcessingWizardData(project, supportedFiles.ToArray(), _template);

            if (sharedData == null)
                return null;

            sharedData.TaskTemplate = _template;
            // True exactly when no template was given, which marks the run as a custom sequence.
            sharedData.CustomTaskTemplate = _template == null;

            return sharedData;
        }

        #endregion

        #region | Public Methods |

        /// <summary>
        /// The caller tells three results apart. Null comes after an information message when the
        /// template supports none of the compatible files. An empty list means nothing was
        /// compatible or the user declined a partial run. Any other list holds the files to
        /// process.
        /// </summary>
        public IList<ITranslatableFile> GetSupportedFiles(IList<IProjectFile> selectedFiles)
        {
            IList<ITranslatableFile> selectedTranslatableFiles = GetCompatibleFiles(selectedFiles);

            if (selectedTranslatableFiles == null || selectedTranslatableFiles.Count == 0)
            {
                return new List<ITranslatableFile>();
            }

            // A template that does not implement ITaskTemplateFileFilter, including a null
            // template, filters nothing, so every compatible file is kept.
            var templateFileFilter = _template as ITaskTemplateFileFilter;
            int totalCount = selectedTranslatableFiles.Count;

            if (templateFileFilter != null)
            {
                selectedTranslatableFiles = selectedTranslatableFiles
                    .Where(file => templateFileFilter.SupportsFile(file))
                    .ToList();
            }

            if (selectedTranslatableFiles.Count == 0)
            {
                _messageService.ShowInformation(StringResources.FileTaskAction_NoSupportedFiles);
                return null; // Indicate unsupported files
            }

            // Example: of 5 compatible files the filter keeps 3. Since 5 > 3 the user is asked; No
            // returns an empty list, and Yes goes on with the 3 files.
            if (totalCount > selectedTranslatableFiles.Count)
            {
                var result = _messageService.AskYesNoQuestion(StringResources.FileTaskAction_SomeUnsupportedFiles);

                if (result == Buttons.No)
                {
                    return new List<ITranslatableFile>(); // Cancel
                }
            }

            return selectedTranslatableFiles;
        }

        /// <summary>
        /// All-or-nothing: one incompatible file empties the whole result, and no message is shown.
        /// Example: of 3 selected files, one is not translatable, so the list is empty and
        /// GetBatchProcessingWizardData returns null. The cast cannot fail, because
        /// IsFileCompatible has checked that each file is an ITranslatableFile.
        /// </summary>
        public IList<ITranslatableFile> GetCompatibleFiles(IList<IProjectFile> selectedFiles)
        {
            if (selectedFiles != null && selectedFiles.Any() && selectedFiles.All(IsFileCompatible))
            {
                return selectedFiles.Cast<ITranslatableFile>().ToList();
            }
            else
            {
                return new List<ITranslatableFile>();
            }
        }

        public bool IsFileCompatible(IProjectFile file)
        {
            // file.Project is dereferenced first, so every file passed in must carry its project.
            if (!file.Project.Exists)
            {
                return false;
            }

            var translatableFile = file as ITranslatableFile;

            if (translatableFile == null)
            {
                return false; // Excluding non translatable files
            }

            var mergedTranslatableFile = translatableFile.MergedFile;

            // A file included in a merged file is left out: the merged file stands for it.
            if (mergedTranslatableFile != null
                && mergedTranslatableFile.MergeState == MergeState.Included)
            {
                return false; // Excluded output files (DRAROVEX-2828)
            }

            // A merged file counts as compatible only while its files are included in it.
            if (translatableFile is IMergedTranslatableFile imtf &&
                imtf.MergeState != MergeState.Included)
            {
                return false; // Excluding source files of merged files
            }

            return true;
        }
        #endregion
    }
}
