/*
 * Project operation that adds files to a project folder and, when the target language is the
 * project's source language, then marks the added files as reference files. It implements
 * IProjectOperation directly and gets its argument checks from the FileOperationsValidations base,
 * which yields the file data, owner window and selected folder; the file paths come from args[3].
 * The add runs through a FileJobExecuter built on each call from the injected services and a fresh
 * wizard builder, and the list of files it added feeds the role change. Only the synchronous
 * Execute is supported.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    public class AddReferenceFilesOperation : FileOperationsValidations, IProjectOperation
    {
        private const string OperationId = "AddReferenceFilesOperation";

        private readonly IMessageService _messageService;

        private readonly IExceptionHandlingService _exceptionHandlingService;

        private readonly IJobService _jobService;
        private readonly IServerProjectService _serverProjectService;
        private readonly IWizardBuilderFactory _wizardBuilderFactory;
        private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;

        private readonly IChangeFileTypeService _changeFileTypeService;

        public AddReferenceFilesOperation(IProjectOperationSpecification specification, IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService, IJobService jobService,
            IServerProjectService serverProjectService, IWizardBuilderFactory wizardBuilderFactory,
            IBatchProcessingWizardDataBuilder wizardDataBuilder, IChangeFileTypeService changeFileTypeService)
        {
            OperationSpecification = specification;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _jobService = jobService;
            _serverProjectService = serverProjectService;
            _wizardBuilderFactory = wizardBuilderFactory;
            _wizardDataBuilder = wizardDataBuilder;
            _changeFileTypeService = changeFileTypeService;
        }

        /// <summary>
        /// Assigned by the constructor and consulted by IsAllowed; being publicly settable, it can
        /// be replaced after construction.
        /// </summary>
        public IProjectOperationSpecification OperationSpecification { get; set; }

        public bool IsAllowed(IProject project, string operationId)
        {
            // The id match ignores case, unlike the ordinal, case-sensitive match in the other
            // operations here; the specification must also accept the project.
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase) &&
                   OperationSpecification.IsSatisfiedBy(project);
        }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            // Validation comes from the base class; its out values carry the file data, owner
            // window and target folder used below.
            AddFilesValidateCommonArguments(args, out var projectFileData, out var ownerWindow, out var selectedFolder);

            // The as cast leaves files null if args[3] is not a string array, and it is passed on
            // unchanged to the executer.
            var files = args[3] as string[];

            FileJobExecuter fileJobExecuter = new FileJobExecuter(ownerWindow, _messageService, _exceptionHandlingService, _jobService, _serverProjectService, _wizardBuilderFactory.CreateBuilder(), _wizardDataBuilder);
            // The executer reports whether the add was processed and which files it added; both
            // are used below.
            var (processed, addedFiles) = fileJobExecuter.ExecuteAddFiles(selectedFolder, files, projectFileData, false);

            if (projectFileData.Language.Equals(project.SourceLanguage))
            {
                // For a source-language target, the role change overwrites processed with its own
                // outcome, so the add's flag no longer decides the result; for any other language
                // the add's flag stands. No message callback is passed here, unlike in
                // ChangeProjectFileUsageOperation.
                processed = _changeFileTypeService.Change(addedFiles, FileRole.Reference, null);
            }

            return new SimpleBooleanProjectOperationResult { IsSuccesful = processed };
        }

        public System.Threading.Tasks.Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            // Callers must use Execute; this path always throws.
            throw new NotSupportedException();
        }

        public override bool Equals(object obj)
        {
            return obj is AddReferenceFilesOperation;
        }

        public override int GetHashCode()
        {
            return 77963118;
        }
    }
}
