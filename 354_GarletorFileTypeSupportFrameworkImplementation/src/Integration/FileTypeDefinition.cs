/*
 * Turns a file type's component builder into ready components. Each Build method asks the builder
 * for a component by a fixed name, such as "Extractor" or "Generator_" plus an id. It then hands
 * every settings-aware part of that component one settings bundle made by CreateSettingsBundle.
 * The file type's id comes from the lazily built FileTypeInformation and keys both the builder's
 * defaults and the settings group. The manager given to the definition is also passed on to the
 * builder.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// A file type as the manager knows it: its component builder, and the information the builder gives. The
    /// components it builds read their settings from the manager's settings bundle, under the file type's id, over
    /// the defaults the builder provides.
    /// </summary>
    public class FileTypeDefinition : IFileTypeDefinition
    {
        private const string GeneratorName = "Generator";
        private IFileTypeManager _fileTypeManager;
        private IFileTypeInformation _fileTypeInformation;

        public FileTypeDefinition(IFileTypeComponentBuilder componentBuilder, IFileTypeManager fileTypeManager)
        {
            // ComponentBuilder must be set before FileTypeManager, because the FileTypeManager
            // setter writes the manager into the builder.
            ComponentBuilder = componentBuilder;
            if (componentBuilder is IFileTypeDefinitionAware definitionAware)
            {
                // A builder that asks for it gets a reference back to this definition before it
                // builds anything.
                definitionAware.FileTypeDefinition = this;
            }
            FileTypeManager = fileTypeManager;
        }

        public IFileTypeComponentBuilder ComponentBuilder { get; }

        public FileTypeDefinitionCustomizationLevel CustomizationLevel { get; set; }

        /// <summary>
        /// The manager the definition is in; its builder builds with it too.
        /// </summary>
        public IFileTypeManager FileTypeManager
        {
            get => _fileTypeManager;
            set
            {
                _fileTypeManager = value;
                ComponentBuilder.FileTypeManager = value;
            }
        }

        public IFileTypeInformation FileTypeInformation
        {
            get
            {
                // The information is built once, on first read, and kept; later reads return the
                // same object, with its back-reference set to this definition.
                if (_fileTypeInformation == null)
                {
                    _fileTypeInformation = ComponentBuilder.BuildFileTypeInformation("FileTypeInformation");
                    _fileTypeInformation.FileTypeDefinition = this;
                }
                return _fileTypeInformation;
            }
        }

        /// <summary>
        /// Reading the id builds FileTypeInformation if it has not been built yet, so ToString and
        /// every settings lookup depend on the builder providing it.
        /// </summary>
        private string ConfigurationId => FileTypeInformation.FileTypeDefinitionId.Id;

        public INativeFileSniffer BuildNativeFileSniffer() => ComponentBuilder.BuildFileSniffer("Sniffer");

        /// <summary>
        /// What the sniffer finds in the file, with the file type's settings of the bundle; a file type without a
        /// sniffer supports every file.
        /// </summary>
        public SniffInfo SniffFile(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsBundle settingsBundle)
        {
            // A new sniffer is built on every call; nothing is cached between files.
            var sniffer = BuildNativeFileSniffer();
            if (sniffer == null)
            {
                return new SniffInfo { IsSupported = true };
            }
            // The sniffer sees only the file type's group, merged over the defaults, not the whole
            // bundle passed in.
            var settingsGroup = CreateSettingsBundle(settingsBundle).GetSettingsGroup(ConfigurationId);
            return sniffer.Sniff(nativeFilePath, suggestedSourceLanguage, suggestedCodepage, messageReporter, settingsGroup);
        }

        public IFileExtractor BuildExtractor()
        {
            var extractor = ComponentBuilder.BuildFileExtractor("Extractor");
            if (extractor == null)
            {
                return null;
            }
            // An extractor that already has its own builder keeps it; only one without a builder
            // gets the definition's builder.
            extractor.ComponentBuilder = extractor.ComponentBuilder ?? ComponentBuilder;
            extractor.FileConversionProperties.FileTypeDefinitionId = FileTypeInformation.FileTypeDefinitionId;
            var nativeExtractor = extractor.NativeExtractor as NativeExtractor;
            // The parser, the native parser, the native processors, the bilingual processors and
            // the tweakers all get settings; null entries such as a missing native parser are
            // dropped by OfType in InitializeSettings.
            InitializeSettings(new object[] { extractor.BilingualParser, nativeExtractor?.Parser }
                .Concat(nativeExtractor?.Processors ?? Enumerable.Empty<object>())
                .Concat(extractor.GetBilingualProcessors())
                .Concat(extractor.FileTweakers));
            return extractor;
        }

        /// <summary>
        /// The file type's generator of native files for the default id, else the generator of that id.
        /// </summary>
        public IFileGenerator BuildGenerator(GeneratorId generatorId)
        {
            // A null or default id builds the builder's "Generator"; any other id, for example
            // "Preview", builds "Generator_Preview", and gives null if that component is not an
            // IFileGenerator.
            var generator = generatorId == null || generatorId == GeneratorId.Default
                ? ComponentBuilder.BuildFileGenerator(GeneratorName)
                : ComponentBuilder.BuildAbstractGenerator(GeneratorName + "_" + generatorId.Id) as IFileGenerator;
            if (generator != null)
            {
                InitializeGeneratorSettings(generator);
            }
            return generator;
        }

        public IAbstractGenerator BuildAbstractGenerator(GeneratorId generatorId)
        {
            // Unlike BuildGenerator, a non-default id here returns whatever abstract generator was
            // built, and gets settings only when it is also a file generator.
            if (generatorId == null || generatorId == GeneratorId.Default)
            {
                return BuildGenerator(generatorId);
            }
            var generator = ComponentBuilder.BuildAbstractGenerator(GeneratorName + "_" + generatorId.Id);
            if (generator is IFileGenerator fileGenerator)
            {
                InitializeGeneratorSettings(fileGenerator);
            }
            return generator;
        }

        public IVerifierCollection BuildVerifierCollection()
        {
            var verifiers = ComponentBuilder.BuildVerifierCollection("VerifierCollection");
            if (verifiers != null)
            {
                // Native and bilingual verifiers share one settings bundle.
                InitializeSettings(verifiers.NativeVerifiers.Cast<object>().Concat(verifiers.BilingualVerifiers));
            }
            return verifiers;
        }

        public IQuickTags BuildQuickTags(IFileProperties fileProperties)
        {
            // A builder without a quick tags factory gives null rather than throwing; the same
            // holds for preview sets below.
            return ComponentBuilder.BuildQuickTagsFactory("QuickTagsFactory")?.GetQuickTags(fileProperties);
        }

        public IPreviewSets BuildPreviewSets(IFileProperties fileProperties)
        {
            return ComponentBuilder.BuildPreviewSetsFactory("PreviewSetsFactory")?.GetPreviewSets(fileProperties);
        }

        public IAbstractPreviewControl BuildPreviewControl(PreviewControlId previewControlId)
        {
            // The builder is asked for "PreviewControl_" plus the id; the preview application is
            // looked up the same way.
            return ComponentBuilder.BuildPreviewControl("PreviewControl_" + previewControlId.Id);
        }

        public IAbstractPreviewApplication BuildPreviewApplication(PreviewApplicationId previewApplicationId)
        {
            return ComponentBuilder.BuildPreviewApplication("PreviewApplication_" + previewApplicationId.Id);
        }

        public IBilingualDocumentGenerator BuildBilingualDocumentGenerator()
        {
            return ComponentBuilder.BuildBilingualGenerator("BilingualGenerator");
        }

        /// <summary>
        /// The settings the file type's components read: a bundle over the builder's defaults that holds the file
        /// type's group of the given bundle (with what that bundle's parents hold of it).
        /// </summary>
        public ISettingsBundle CreateSettingsBundle(ISettingsBundle settingsBundle)
        {
            // The defaults bundle has no parent; a builder that does not provide defaults leaves
            // it empty.
            var defaults = SettingsUtil.CreateSettingsBundle(null);
            (ComponentBuilder as IDefaultFileTypeSettingsProvider)?.PopulateDefaultSettingsBundle(defaults, ConfigurationId);
            var bundle = SettingsUtil.CreateSettingsBundle(defaults);
            var chain = new Stack<ISettingsBundle>();
            // The given bundle and its parents are pushed in order, so enumerating the stack
            // visits the root ancestor first and the given bundle last. With bundle B whose parent
            // is P, P's group is imported first and B's values then override it; a null bundle
            // leaves only the defaults.
            for (var current = settingsBundle; current != null; current = current.Parent)
            {
                chain.Push(current);
            }
            var group = bundle.GetSettingsGroup(ConfigurationId);
            foreach (var current in chain)
            {
                // Only this file type's group is copied; a bundle in the chain without that group
                // is skipped, and other groups are never copied.
                if (current.ContainsSettingsGroup(ConfigurationId))
                {
                    group.ImportSettings(current.GetSettingsGroup(ConfigurationId));
                }
            }
            return bundle;
        }

        public override string ToString() => ConfigurationId;

        private void InitializeGeneratorSettings(IFileGenerator generator)
        {
            var nativeGenerator = generator.NativeGenerator as NativeGenerator;
            InitializeSettings(new object[] { generator.BilingualWriter, nativeGenerator?.Writer }
                .Concat(nativeGenerator?.Processors ?? Enumerable.Empty<object>())
                .Concat(generator.GetBilingualProcessors())
                .Concat(generator.FileTweakers));
        }

        private void InitializeSettings(IEnumerable<object> components)
        {
            // Distinct lets a component that appears twice in the list, for example as both parser
            // and processor, be initialized only once.
            var settingsAware = components.OfType<ISettingsAware>().Distinct().ToList();
            if (settingsAware.Count == 0)
            {
                // When no component reads settings, no bundle is built at all.
                return;
            }
            // Without a manager, the bundle holds only the builder's defaults; one bundle is
            // shared by all components of this call.
            var bundle = CreateSettingsBundle(_fileTypeManager?.SettingsBundle);
            foreach (var component in settingsAware)
            {
                component.InitializeSettings(bundle, ConfigurationId);
            }
        }
    }
}
