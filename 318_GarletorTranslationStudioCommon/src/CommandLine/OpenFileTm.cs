/*
 * Opens file-based translation memories named by the openFileTm argument, after checking that TM
 * administration is licensed and that every path passes SQLite path validation. Validation runs
 * over all paths before any memory is opened, so an invalid path means none are opened.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.Common.CommandLine
{
    internal class OpenFileTm : ICommandLineProcessor
    {
        internal const string OpenFileTmArgument = "openFileTm";
        private readonly ITranslationMemoryManagementService _tmManagementService;
        private readonly IMessageService _messageService;

        public OpenFileTm(ITranslationMemoryManagementService tmManagementService, IMessageService messageService)
        {
            _tmManagementService = tmManagementService;
            _messageService = messageService;
		}

        public string TaskName => StringResources.OpenFileTmCommandLineTask_Name;
        public string TaskDescription => StringResources.OpenFileTmCommandLineTask_Description;

        public IEnumerable<CommandLineArgumentDefinition> SupportedArguments =>
            new List<CommandLineArgumentDefinition>
            {
                new CommandLineArgumentDefinition(OpenFileTmArgument, StringResources.OpenFileTmCommandLineTask_Files)
                {
                    MinValues = 1,
                    MaxValues = -1,
                    SampleValues = new[] { "file tm1" }
                }
            };

        public void ProcessCommandLine(CommandLineArguments args)
        {
            var arg = args[OpenFileTmArgument];
            if (arg == null) return;

            // The licence gate comes before path validation, so an unlicensed run shows only the
            // licence error, even if paths are also invalid.
            if (!Licensing.LicenseUtils.AllowTMAdmin)
            {
                _messageService.ShowError(StringResources.Licensing_CannotOpenTm);
                return;
            }

            // This first pass only validates: the first path that fails shows its error message
            // and ends processing before any TM is opened. For example, with "a.sdltm bad" where
            // the second path fails, neither file is opened.
            foreach (string fileTm in arg.Values)
            {
                string error;
                if (!Validation.IsValidSQLitePath(fileTm, out error))
                {
                    _messageService.ShowError(error);
                    return;
                }
            }

            // The second pass is reached only when every path validated.
            foreach (var fileTm in arg.Values)
            {
                _tmManagementService.OpenFileBasedTranslationMemory(fileTm);
            }
        }
    }
}
