/*
 * Decides whether the selected project files may have their usage changed, and is offered through
 * MEF as a new, non-shared selected-file condition each time it is imported. The override checks
 * each file against a chain of rules and rejects the whole selection at the first file that fails
 * one. Only when every file passes does the inherited check give the final answer.
 */
using System.ComponentModel.Composition;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions
{
    [Export(typeof(ISelectedFileCondition))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CanChangeFileTypeCondition : SelectedFileCondition, Interfaces.ICanChangeFileTypeCondition
    {
        [ImportingConstructor]
        public CanChangeFileTypeCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator) : base(projectManagementService, eventAggregator)
        {
            // Stores the single-file scope in the inherited field as soon as the object is built.
            _conditionIsFor = ConditionIsFor.SingleFile;
        }

        protected override bool AreFilesSupported(IProjectFile[] files)
        {
            // The first failing file ends the scan with false, so later files are never inspected;
            // an empty array skips the loop and leaves the answer to the base check.
            foreach (IProjectFile selectedFile in files)
            {
                if (!selectedFile.Project.AllowsOperation("ChangeProjectFileUsageOperation"))
                {
                    return false;
                }

                var languageFile = selectedFile as ILanguageFile;
                if (languageFile != null)
                {
                    // only source files
                    if (!languageFile.IsSource)
                    {
                        return false;
                    }
                }

                var translatableFile = selectedFile as ITranslatableFile;
                if (translatableFile != null)
                {
                    // This excludes both a file that is part of a merged file and the merged file
                    // itself.
                    if (translatableFile.MergedFile != null || translatableFile is IMergedTranslatableFile)
                    {
                        return false;
                    }
                }

                var localizableFile = selectedFile as ILocalizableFile;
                if (localizableFile != null)
                {
                    // A file with two or more revisions is rejected, while zero or one revision
                    // passes.
                    if (localizableFile.Revisions.Length > 1)
                    {
                        return false;
                    }
                }

                // In a published project only files still in the LocallyAdded state pass, so a
                // file that is not locally added is rejected; a null project skips this rule.
                if (selectedFile.Project != null && selectedFile.Project.IsPublished && selectedFile.LocalFileState != LocalFileState.LocallyAdded)
                {
                    return false;
                }
            }

            // This is reached only after every file has passed all the rules above.
            return base.AreFilesSupported(files);
        }
    }
}
