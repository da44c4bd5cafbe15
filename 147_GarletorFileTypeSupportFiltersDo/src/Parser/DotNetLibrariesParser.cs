/*
 * Reads a .NET assembly file and turns its localizable resources into bilingual paragraph units.
 * The input is opened as a PE image and routed by its resources: an embedded resource ending in
 * .g.resources sends it to WpfResourceParser, and otherwise the .resources tables go through
 * ResxFileParser. Both parsers share _settings from InitializeSettings and the service whose
 * factories StartOfInput sets. SetFileProperties must run before ParseNext because it stores the
 * properties that supply the input path.
 */
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Wpf;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.Decompiler.Metadata;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser
{
    internal sealed class DotNetLibrariesParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware
    {
        /// <summary>
        /// Stays null until InitializeSettings runs; both resource parsers receive this instance,
        /// and the WPF path reads its hot-key option.
        /// </summary>
        private CommonSettings _settings;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public DotNetLibrariesParser() : base()
        {
            _garletorFrameworkService = new GarletorFrameworkService();
        }

        public IDocumentProperties DocumentProperties { get; set; }
        public IBilingualContentHandler Output { get; set; }

        private IFileProperties _fileProperties;

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;

            properties.FileConversionProperties.PreferredTargetEncoding = new Codepage(Encoding.UTF8);
            properties.FileConversionProperties.OriginalEncoding = new Codepage(Encoding.UTF8);

            // The dependency file is added before the properties reach Output, so the handler
            // receives properties that already list it.
            BuildDependencyFile();
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(_fileProperties);
        }

        public void StartOfInput()
        {
            // Gives the shared service the base component's item and properties factories; the
            // Resx and WPF parsers create their units through this service.
            _garletorFrameworkService.InitializeFactories(ItemFactory, PropertiesFactory);
        }

        public bool ParseNext()
        {
            Progress?.Invoke(this, new ProgressEventArgs(0));

            // The stream and the PEFile over it are disposed when this method returns, after the
            // chosen parser has finished reading.
            using var stream = new FileStream(_fileProperties.FileConversionProperties.InputFilePath, FileMode.Open, FileAccess.Read);
            using var assemblyModule = new PEFile(_fileProperties.FileConversionProperties.InputFilePath, stream);

            // An embedded resource such as App.g.resources selects the WPF path; an assembly whose
            // names are only like App.Strings.resources takes the Resx path.
            if (assemblyModule.Resources.Where(a => a.ResourceType == ResourceType.Embedded).Any(r => r.Name.EndsWith(".g.resources", StringComparison.Ordinal)))
            {
                var assemblyModuleResolver = new UniversalAssemblyResolver(_fileProperties.FileConversionProperties.InputFilePath, false, assemblyModule.Reader.DetectTargetFrameworkId());
                var wpfParser = new WpfResourceParser(_garletorFrameworkService, _settings, Output);
                wpfParser.Parse(assemblyModule, assemblyModuleResolver);
            }
            else
            {
                // These are .Net framework 'Resx' resources
                var resxFileParser = new ResxFileParser(_garletorFrameworkService, _settings, Output, MessageReporter);
                resxFileParser.Parse(assemblyModule);
            }

            Progress?.Invoke(this, new ProgressEventArgs(99));
            // Everything is emitted in this single call, so it always reports false.
            return false;
        }

        public void EndOfInput()
        {
            Output.Complete();
            Dispose();
        }
        
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settings = new CommonSettings();
            // When the bundle is null or lacks this configuration group, the defaults of a new
            // CommonSettings are kept.
            if (settingsBundle != null && settingsBundle.ContainsSettingsGroup(configurationId))
            {
                _settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            }
        }

        public event EventHandler<ProgressEventArgs> Progress;

        // Registers the input file as a dependency file
        private void BuildDependencyFile()
        {
            string iFileName = _fileProperties.FileConversionProperties.InputFilePath;
            IDependencyFileProperties dependencyFile = PropertiesFactory.CreateDependencyFileProperties(iFileName);
            // The identifier is fixed, so every parse registers the same Id; usage Generation
            // marks the file as needed when the target is generated.
            dependencyFile.Id = ".NetLibraries.DependencyFileId";
            dependencyFile.OriginalFilePath = iFileName;
            dependencyFile.ExpectedUsage = DependencyFileUsage.Generation;
            
            _fileProperties.FileConversionProperties.DependencyFiles.Add(dependencyFile);
        }

        public void Dispose()
        {
            // Not used for disposable in this component.
        }
    }
}
