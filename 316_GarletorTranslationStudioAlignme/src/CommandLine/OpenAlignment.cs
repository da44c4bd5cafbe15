/*
 * Handles the openAlignment command-line argument by opening the named alignment file in the
 * alignment editor. ProcessCommandLine checks in turn that the argument is present, that licensing
 * allows alignment, that the editor service exists and that a non-empty path was passed. A failed
 * check shows an error or writes a log entry and stops. If a session with the same file path is
 * already open, it is activated; otherwise an OpenAlignmentJobRequest carrying the path and
 * services is scheduled on the job service.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.AlignmentEditor.Jobs;
using Garletor.TranslationStudio.Common.Licensing;

namespace Garletor.TranslationStudio.AlignmentEditor.CommandLine
{
    internal class OpenAlignment : ICommandLineProcessor
    {
        /// <summary>
        /// Argument name that is looked up in CommandLineArguments and declared in
        /// SupportedArguments.
        /// </summary>
        private const string OpenAlignmentArgument = "openAlignment";
        private readonly IMessageService _messageService;
        private readonly ILogger<OpenAlignment> _logger;
        private readonly IJobService _jobService;
        private readonly IAlignmentEditorService _alignmentEditorService;
        private readonly ITranslationProviderService _translationProviderService;
        private readonly IExceptionHandlingService _exceptionHandlingService;

        public OpenAlignment(IMessageService messageService, ILogger<OpenAlignment> logger, IJobService jobService,
            IAlignmentEditorService alignmentEditorService, ITranslationProviderService translationProviderService,
            IExceptionHandlingService exceptionHandlingService)
        {
            _messageService = messageService;
            _logger = logger;
            _jobService = jobService;
            _alignmentEditorService = alignmentEditorService;
            _translationProviderService = translationProviderService;
            _exceptionHandlingService = exceptionHandlingService;
        }

        public string TaskName => StringResources.OpenAlignmentCommandLineTask_Name;

        public string TaskDescription => StringResources.OpenAlignmentCommandLineTask_Description;

        public IEnumerable<CommandLineArgumentDefinition> SupportedArguments =>
            new List<CommandLineArgumentDefinition>
            {
                new CommandLineArgumentDefinition(OpenAlignmentArgument,
                    StringResources.OpenAlignmentCommandLineTask_Files)
                {
                    // Exactly one value, the alignment file path, is accepted.
                    MinValues = 1,
                    MaxValues = 1,
                    SampleValues = new[] { "alignment" }

                }
            };

        public void ProcessCommandLine(CommandLineArguments args)
        {
            var arg = args[OpenAlignmentArgument];

            if (arg != null)
            {
                // Licensing is checked before anything else, so a user without the feature sees a
                // message instead of a log entry only.
                if (!LicenseUtils.AllowAlignment)
                {
                    _messageService.ShowError(StringResources.AlignmentCommandLine_FeatureNotAvailable);
                    return;
                }

                if (_alignmentEditorService == null)
                {
                    _logger.LogError("Cannot access the Alignment Editor service.");
                    return;
                }

                var filePath = arg.Values.FirstOrDefault();
                if (string.IsNullOrEmpty(filePath))
                {
                    _logger.LogError($"Invalid file path provided: {filePath}.");
                    return;
                }

                // Paths are compared ignoring case, so "C:\A\File" and "c:\a\FILE" match the same
                // session; SingleOrDefault throws if more than one session holds the path.
                var alignmentSession = _alignmentEditorService.AlignmentSessions.SingleOrDefault(s =>
                    s.GarletorAlignFilePath.Equals(filePath, StringComparison.OrdinalIgnoreCase));

                if (alignmentSession != null)
                {
                    _alignmentEditorService.ActivateAlignmentSession(alignmentSession);
                    return;
                }

                // The job is given the same first value that filePath holds, and the open work
                // happens when the job service runs it.
                var jobRequest = new OpenAlignmentJobRequest(arg.Values.FirstOrDefault(), _alignmentEditorService,
                    _translationProviderService, _logger, _exceptionHandlingService);

                _jobService.ScheduleJob(jobRequest);
            }
        }
    }
}
