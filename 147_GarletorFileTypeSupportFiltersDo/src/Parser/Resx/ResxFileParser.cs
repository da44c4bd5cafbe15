using Garletor.FileTypeSupport.Framework.BilingualApi;
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx.Common;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Drawing;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.ResxResourceReader;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Settings;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Extensions;
using ICSharpCode.Decompiler.Metadata;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx
{
    /// <summary>
    /// This class is used to parse dotnet framework resources from a PEFile
    /// </summary>
    internal class ResxFileParser
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly IBilingualContentHandler _bilingualContentHandler;
        private readonly IBilingualContentMessageReporter _messageReporter;
        private readonly CommonSettings _settings;

        public ResxFileParser(GarletorFrameworkService garletorFrameworkService, CommonSettings settings, IBilingualContentHandler bilingualContentHandler, IBilingualContentMessageReporter messageReporter)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _bilingualContentHandler = bilingualContentHandler;
            _messageReporter = messageReporter;
            _settings = settings;
        }

        /// <summary>
        /// Resources are handled in invariant-culture name order so the paragraph order stays the
        /// same across runs.
        /// </summary>
        public void Parse(PEFile module)
        {
            // Resx resources are Embedded Resources with the ".resources" extension.
            // They can optionally be Culture specific with additional ".CultureInfo.resources" in the name
            // Some extra 'internal' resources are included. e.g. On MessageBoxIcons etc. We could skip them, but
            // for parity with the old .Net Framework exes that included them as file level 'unasociated resx' I have left them in. 
            var resources = module.Resources
                .Where(r => r.ResourceType == ResourceType.Embedded && r.Name.EndsWith(".resources", StringComparison.Ordinal))
                .OrderBy(r => r.Name, StringComparer.InvariantCulture)
                .ToList();

            foreach (var resource in resources)
            {
                var resourceShortName = ResxHelpers.GetResourceShortNameFromFileName(resource.Name);
                var fileContextInfo = _garletorFrameworkService.CreateContextInfo("resourceFileName", "F", "File", resourceShortName, Color.Gray);

                var resourceFileStructureInfo = _garletorFrameworkService.CreateFileStructureInfo(resourceShortName);
                using var netLibrariesResxResourceReader = new NetLibrariesResxResourceReader(resource.TryOpenStream(), _messageReporter);

                // A structure paragraph carrying the full resource name goes out before each
                // resource's content, marking where that file begins.
                var structureParagraphUnit = _garletorFrameworkService.CreateStructureParagraphUnit();
                structureParagraphUnit.SetDefaultContextMetadata("resourceFileName", resource.Name);
                _bilingualContentHandler.ProcessParagraphUnit(structureParagraphUnit);

                // Read the resource type to determine what kind of resx we are reading:
                var resourceParser = GetResxParser(netLibrariesResxResourceReader);

                resourceParser.Parse(resource.Name, netLibrariesResxResourceReader.GetEnumerator(), resourceFileStructureInfo, fileContextInfo);
            }
        }

        /// <summary>
        /// "system", "oldFrufra" and unrecognised types all get the generic parser; only "winForms"
        /// gets the control parser. Every parser routes its paragraphs to the shared content
        /// handler.
        /// </summary>
        private AbstractResxParser GetResxParser(NetLibrariesResxResourceReader resourceReader)
        {
            AbstractResxParser parserType;

            // Read the resourceType to determine what type of resx we're using:
            var resourceType = ResxHelpers.GetResxType(resourceReader);

            switch (resourceType)
            {
                // There should either be a list of string/files (system), an old frufra format (oldFrufra), or be WinForms as part of the WinForms 
                case ResourceTypes.system:
                case ResourceTypes.oldFrufra:
                    parserType = new GenericResxParser();
                    break;

                case ResourceTypes.winForms:
                    parserType = new WinFormControlResxParser();
                    break;

                default:
                    parserType = new GenericResxParser();
                    break;
            }

            parserType.OnParagraphUnitCreated = OnParagraphUnitCreated;
            parserType.GarletorFrameworkService = _garletorFrameworkService;
            parserType.CommonSettings = _settings;

            return parserType;
        }

        private void OnParagraphUnitCreated(IParagraphUnit paragraphUnit)
        {
            _bilingualContentHandler.ProcessParagraphUnit(paragraphUnit);
        }
    }
}
