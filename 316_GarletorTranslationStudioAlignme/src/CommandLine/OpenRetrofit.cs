/*
 * Handles the openRetrofit command-line argument the same way alignment files are opened. It
 * returns early when the argument is absent and shows an error when licensing does not allow
 * alignment. It writes a log entry and stops when the editor service is missing or the path is
 * empty. It activates an already open session whose file path matches, and otherwise schedules an
 * OpenRetrofitJobRequest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.TranslationStudio.AlignmentEditor.Jobs;
using Garletor.TranslationStudio.Common.Licensing;

namespace Garletor.TranslationStudio.AlignmentEditor.CommandLine
{
    internal class OpenRetrofit : ICommandLineProcessor
    {
        private const string OpenRetrofitArgument = "openRetrofit";
        private readonly ILogger _log;
        private readonly IMessageService _messageService;
        private readonly IJobService _jobService;
        private readonly IAlignmentEditorService _alignmentEditorService;

        public string TaskName => StringResources.OpenRetrofitCommandLineTask_Name;

        public string TaskDescription => StringResources.OpenRetrofitCommandLineTask_Description;

        public OpenRetrofit(ILogger<OpenRetrofit> logger, IMessageService messageService, IJobService jobService, IAlignmentEditorService alignmentEditorService)
        {
            _log = logger;
            _messageService = messageService;
            _jobService = jobService;
            _alignmentEditorService = alignmentEditorService;
        }

        public IEnumerable<CommandLineArgumentDefinition> SupportedArguments => new List<CommandLineArgumentDefinition>
        {
            new CommandLineArgumentDefinition(OpenRetrofitArgument,
                StringResources.OpenRetrofitCommandLineTask_Files)
            {
                // Exactly one value, the file path, must be given with openRetrofit.
                MinValues = 1,
                MaxValues = 1,
                SampleValues = new[] { "retrofit" }
            }
        };

        public void ProcessCommandLine(CommandLineArguments args)
        {
            var arg = args[OpenRetrofitArgument];
            if (arg == null)
            {
                return;
            }

            // Retrofit is gated by the same AllowAlignment licence flag as alignment, with its own
            // error text.
            if (!LicenseUtils.AllowAlignment)
            {
                _messageService.ShowError(StringResources.OpenRetrofitCommandLineTask_FeatureNotAvailable);
                return;
            }

            if (_alignmentEditorService == null)
            {
                _log.LogError("Cannot access the Alignment Editor service.");
                return;
            }

            var filePath = arg.Values.FirstOrDefault();
            if (string.IsNullOrEmpty(filePath))
            {
                _log.LogError($"Invalid file path provided: {filePath}.");
                return;
            }

            // Existing sessions are matched on GarletorAlignFilePath ignoring case, and a match is
            // brought forward instead of opening the file a second time. More than one match makes
            // SingleOrDefault throw.
            var alignmentSession = _alignmentEditorService.AlignmentSessions.SingleOrDefault(s =>
                s.GarletorAlignFilePath.Equals(filePath, StringComparison.OrdinalIgnoreCase));

            if (alignmentSession != null)
            {
                _alignmentEditorService.ActivateAlignmentSession(alignmentSession);
                return;
            }

            // Unlike the alignment job, this request receives only the path and the editor
            // service.
            var jobRequest = new OpenRetrofitJobRequest(arg.Values.FirstOrDefault(), _alignmentEditorService);

            _jobService.ScheduleJob(jobRequest);
        }
    }
}
