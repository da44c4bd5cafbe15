/*
 * Handles the openDocument command-line argument: when it is present and the licence feature
 * "AllowOpenDocument" is active, each listed path is passed to the document opener. The argument
 * definition, the licence check and the open loop all key off the OpenDocumentArgument name, so
 * the parser and the processor use the same key.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common.CommandLine
{
    internal class OpenDocument : ICommandLineProcessor
    {
        /// <summary>
        /// The key used both in SupportedArguments and when looking the argument up in
        /// ProcessCommandLine.
        /// </summary>
        internal const string OpenDocumentArgument = "openDocument";
        private readonly ILicensingService _licensingService;
        private readonly IMessageService _messageService;
        private readonly ITranslatableDocumentFromPathOpener _documentFromPathOpener;

        public OpenDocument(ILicensingService licensingService, IMessageService messageService, 
            ITranslatableDocumentFromPathOpener documentFromPathOpener)
        {
            _licensingService = licensingService;
            _messageService = messageService;
            _documentFromPathOpener = documentFromPathOpener;
        }

        public string TaskName => StringResources.OpenDocumentCommandLineTask_Name;
        public string TaskDescription => StringResources.OpenDocumentCommandLineTask_Description;

        public IEnumerable<CommandLineArgumentDefinition> SupportedArguments =>
            new List<CommandLineArgumentDefinition>
            {
                new CommandLineArgumentDefinition(OpenDocumentArgument, StringResources.OpenDocumentCommandLineTask_Files)
                {
                    MinValues = 1,
                    MaxValues = -1,
                    SampleValues = new[] { "document1" }
                }
            };

        public void ProcessCommandLine(CommandLineArguments args)
        {
            var arg = args[OpenDocumentArgument];
            // A null lookup means the argument was not given, so this processor does nothing and
            // no licence check or error message happens.
            if (arg == null) return;

            // The licence is checked once, before any path is touched, so on failure no document
            // is opened and a single error names the licence.
            if (!_licensingService.IsFeatureActive("AllowOpenDocument"))
            {
                _messageService.ShowError(string.Format(StringResources.Licensing_CannotOpenDocument, _licensingService.LicenseName));
                return;
            }

            // Paths are opened one by one in the order given; no per-path validation happens here.
            foreach (var file in arg.Values)
            {
                _documentFromPathOpener.Open(file);
            }
        }
    }
}
