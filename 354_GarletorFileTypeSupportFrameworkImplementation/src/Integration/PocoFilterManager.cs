using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// The file type manager: holds the file type definitions in the order they are tried, finds the one for a file
    /// and builds the converters between native files and bilingual documents. Component builders are the
    /// <see cref="FileTypeComponentBuilderAttribute"/> extensions of the plug-in registry (templates aside); the
    /// components read their settings from <see cref="SettingsBundle"/>.
    /// </summary>
    public class PocoFilterManager : IFileTypeManager
    {
        /// <summary>
        /// The id of the program's own bilingual file type, which files are converted to.
        /// </summary>
        public const string DefaultBilingualFileTypeDefinitionId = "GARLETOR XLIFF 1.0 v 1.0.0.0";

        /// <summary>
        /// How the ids of the generic XML file types ("XML: Any v 2.0.0.0", "XML: Any v 1.2.0.0") start.
        /// </summary>
        private const string GenericXmlFileTypeDefinitionIdStart = "XML: Any ";

        /// <summary>
        /// The bilingual Excel type, whose sniffer takes any workbook, as the Excel type's does.
        /// </summary>
        private const string BilingualExcelFileTypeDefinitionId = "Bilingual Excel v 1.0.0.0";

        /// <summary>
        /// How the ids of the XML 2 filter's file types start ("XML: DocBook 4.5 v 2.0.0.0").
        /// </summary>
        private const string XmlFileTypeDefinitionIdStart = "XML: ";

        /// <summary>
        /// The version at the end of a file type id (" v 1.2.0.0", or " 2.0.0.0" as in "Html 5 2.0.0.0").
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex FileTypeVersion = new System.Text.RegularExpressions.Regex(@" (?:v )?(\d+\.\d+(?:\.\d+){0,2})$");

        private readonly List<IFileTypeDefinition> _definitions = new List<IFileTypeDefinition>();
        private IFileTypeDefinition _defaultBilingualFileTypeDefinition;

        /// <summary>
        /// A manager without file types.
        /// </summary>
        public PocoFilterManager()
            : this(false)
        {
        }

        /// <param name="autoLoadFileTypes">True for a manager with a definition for each file type the installed
        /// plug-ins declare, in the order of their ids (so that the order does not hang on how the plug-in folder lists
        /// its files; the versions of one kind together, the newest first), the generic XML types last: their sniffers
        /// take every well-formed XML file, so a type whose sniffer looks for its own documents (DITA, DocBook, …) is tried first; of those, the newest version first. The
        /// bilingual Excel type, whose sniffer takes any workbook, comes last too: a workbook goes to it where the order
        /// puts it before the Excel type. A builder that can't say what its
        /// file type is stays out.</param>
        public PocoFilterManager(bool autoLoadFileTypes)
        {
            if (!autoLoadFileTypes)
            {
                return;
            }
            var definitions = new List<IFileTypeDefinition>();
            foreach (var componentBuilder in CreateComponentBuilders(false))
            {
                var definition = CreateFileTypeDefinition(componentBuilder, null);
                try
                {
                    if (definition.FileTypeInformation.FileTypeDefinitionId.Id != null)
                    {
                        definitions.Add(definition);
                    }
                }
                catch (Exception exception)
                {
                    System.Diagnostics.Trace.TraceError("The file type of '{0}' could not be read: {1}", componentBuilder.GetType(), exception);
                }
            }
            foreach (var definition in definitions
                .OrderBy(d => d.FileTypeInformation.FileTypeDefinitionId.Id.StartsWith(GenericXmlFileTypeDefinitionIdStart, StringComparison.Ordinal)
                    || d.FileTypeInformation.FileTypeDefinitionId.Id == BilingualExcelFileTypeDefinitionId)
                .ThenByDescending(d => d.FileTypeInformation.FileTypeDefinitionId.Id.StartsWith(GenericXmlFileTypeDefinitionIdStart, StringComparison.Ordinal) ? d.FileTypeInformation.FileTypeDefinitionId.Id : null, StringComparer.Ordinal)
                .ThenBy(d => KindOf(d.FileTypeInformation.FileTypeDefinitionId.Id), StringComparer.Ordinal)
                .ThenByDescending(d => VersionOf(d.FileTypeInformation.FileTypeDefinitionId.Id))
                .ThenBy(d => d.FileTypeInformation.FileTypeDefinitionId.Id, StringComparer.Ordinal))
            {
                AddFileTypeDefinition(definition);
            }
        }

        /// <summary>
        /// What a file type id names without its version and the "XML: " that the XML 2 filter's ids start with, so that
        /// "DocBook 4.5 v 1.2.0.0" and "XML: DocBook 4.5 v 2.0.0.0" are versions of one kind.
        /// </summary>
        private static string KindOf(string fileTypeDefinitionId)
        {
            var match = FileTypeVersion.Match(fileTypeDefinitionId);
            var kind = match.Success ? fileTypeDefinitionId.Substring(0, match.Index) : fileTypeDefinitionId;
            return kind.StartsWith(XmlFileTypeDefinitionIdStart, StringComparison.Ordinal) ? kind.Substring(XmlFileTypeDefinitionIdStart.Length) : kind;
        }

        private static Version VersionOf(string fileTypeDefinitionId)
        {
            var match = FileTypeVersion.Match(fileTypeDefinitionId);
            return match.Success ? new Version(match.Groups[1].Value) : new Version();
        }

        public IFileTypeDefinition[] FileTypeDefinitions => _definitions.ToArray();

        public ISettingsBundle SettingsBundle { get; set; }

        /// <summary>
        /// The manager's definition of the program's bilingual file type or, when it holds none, one made from the
        /// plug-in that declares it.
        /// </summary>
        public IFileTypeDefinition DefaultBilingualFileTypeDefinition
        {
            get
            {
                var id = new FileTypeDefinitionId(DefaultBilingualFileTypeDefinitionId);
                var definition = _definitions.FirstOrDefault(d => d.FileTypeInformation.FileTypeDefinitionId == id);
                if (definition != null)
                {
                    return definition;
                }
                if (_defaultBilingualFileTypeDefinition == null)
                {
                    _defaultBilingualFileTypeDefinition = CreateFileTypeDefinition(DefaultBilingualFileTypeDefinitionId, null);
                }
                return _defaultBilingualFileTypeDefinition;
            }
        }

        public IFileTypeDefinition FindFileTypeDefinition(FileTypeDefinitionId id)
        {
            var definition = _definitions.FirstOrDefault(d => d.FileTypeInformation.FileTypeDefinitionId == id);
            if (definition == null && id.Id == DefaultBilingualFileTypeDefinitionId)
            {
                definition = DefaultBilingualFileTypeDefinition;
            }
            return definition;
        }

        /// <summary>
        /// Adds the definition at the end, or puts it in the place of the definition of the same id.
        /// </summary>
        public void AddFileTypeDefinition(IFileTypeDefinition definition)
        {
            InsertFileTypeDefinition(_definitions.Count, definition);
        }

        /// <summary>
        /// Adds a definition of the file type the builder builds.
        /// </summary>
        public void AddFileTypeDefinition(IFileTypeComponentBuilder componentBuilder)
        {
            AddFileTypeDefinition(CreateFileTypeDefinition(componentBuilder, null));
        }

        /// <summary>
        /// Inserts the definition at the index, or puts it in the place of the definition of the same id.
        /// </summary>
        public void InsertFileTypeDefinition(int index, IFileTypeDefinition definition)
        {
            if (definition == null)
            {
                throw new ArgumentNullException(nameof(definition));
            }
            definition.FileTypeManager = this;
            var id = definition.FileTypeInformation.FileTypeDefinitionId;
            var existing = _definitions.FindIndex(d => d.FileTypeInformation.FileTypeDefinitionId == id);
            if (existing >= 0)
            {
                _definitions[existing] = definition;
                return;
            }
            _definitions.Insert(index, definition);
        }

        public void RemoveFileTypeDefinition(IFileTypeDefinition definition) => _definitions.Remove(definition);

        public void ClearFileTypeDefinitions() => _definitions.Clear();

        /// <summary>
        /// A definition of the file type the builder builds, with what the profile says of it; the definition is in
        /// no manager's list until it is added.
        /// </summary>
        public IFileTypeDefinition CreateFileTypeDefinition(IFileTypeComponentBuilder componentBuilder, FileTypeProfile profile)
        {
            var definition = new FileTypeDefinition(componentBuilder, this);
            FileTypeProfile.ApplyProfile(definition, profile);
            return definition;
        }

        /// <summary>
        /// A definition made from the plug-in whose builder (template or not) builds the file type of the id.
        /// </summary>
        public IFileTypeDefinition CreateFileTypeDefinition(string fileTypeDefinitionId, FileTypeProfile profile)
        {
            var id = new FileTypeDefinitionId(fileTypeDefinitionId);
            foreach (var componentBuilder in CreateComponentBuilders(true))
            {
                var definition = CreateFileTypeDefinition(componentBuilder, null);
                if (definition.FileTypeInformation.FileTypeDefinitionId == id)
                {
                    FileTypeProfile.ApplyProfile(definition, profile);
                    return definition;
                }
            }
            throw new FileTypeSupportException(string.Format("No installed plug-in builds the file type '{0}'.", fileTypeDefinitionId));
        }

        public Pair<IFileTypeDefinition, SniffInfo> GetBestMatchingFileTypeDefinition(string nativeFilePath, EventHandler<MessageEventArgs> messageHandler)
        {
            return GetBestMatchingFileTypeDefinition(nativeFilePath, null, null,
                messageHandler == null ? null : new ConversionMessageReporter(e => messageHandler(this, e), nativeFilePath));
        }

        /// <summary>
        /// Tries the enabled definitions in order, those whose file name patterns the file matches; the first whose
        /// sniffer supports the file wins. The program's bilingual file type is tried last when the manager does not
        /// hold it. A sniffer that fails reports the failure and supports nothing. What the sniffers of the types that
        /// refuse the file report is passed on only when no type takes it.
        /// </summary>
        public Pair<IFileTypeDefinition, SniffInfo> GetBestMatchingFileTypeDefinition(string nativeFilePath, Language suggestedSourceLanguage,
            Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter)
        {
            var refusals = new List<MessageEventArgs>();
            var held = new List<MessageEventArgs>();
            var heldReporter = messageReporter == null ? null : new ConversionMessageReporter(held.Add, nativeFilePath);
            foreach (var definition in CandidateDefinitions())
            {
                held.Clear();
                var information = definition.FileTypeInformation;
                if (!information.Enabled || information.Removed || !MatchesFileName(information, nativeFilePath))
                {
                    continue;
                }
                SniffInfo sniffInfo;
                try
                {
                    sniffInfo = definition.SniffFile(nativeFilePath, suggestedSourceLanguage, suggestedCodepage, heldReporter, SettingsBundle);
                }
                catch (Exception exception)
                {
                    messageReporter?.ReportMessage(this, information.FileTypeDefinitionId.Id, ErrorLevel.Warning, exception.Message, null);
                    continue;
                }
                if (sniffInfo != null && sniffInfo.IsSupported)
                {
                    held.ForEach(e => messageReporter.ReportMessage(this, e.Origin, e.Level, e.Message, e.FromLocation.LocationDescription));
                    return new Pair<IFileTypeDefinition, SniffInfo>(definition, sniffInfo);
                }
                refusals.AddRange(held);
            }
            refusals.ForEach(e => messageReporter.ReportMessage(this, e.Origin, e.Level, e.Message, e.FromLocation.LocationDescription));
            return null;
        }

        public IFileTypeInformation BuildFileTypeInformation() => new FileTypeInformation();

        public IPreviewSetsFactory BuildPreviewSetsFactory() => new PreviewSetsFactory();

        public IQuickTagsFactory BuildQuickTagsFactory() => new QuickTagsFactory();

        public IVerifierCollection BuildVerifierCollection() => new VerifierCollection();

        public IFileExtractor BuildFileExtractor(IBilingualParser parser, IFileTypeComponentBuilder componentBuilder)
        {
            return new FileExtractor(parser) { ComponentBuilder = componentBuilder };
        }

        public IFileExtractor BuildFileExtractor(INativeExtractor nativeExtractor, IFileTypeComponentBuilder componentBuilder)
        {
            return new FileExtractor(AsBilingualParser(nativeExtractor)) { ComponentBuilder = componentBuilder };
        }

        public INativeExtractor BuildNativeExtractor(INativeFileParser parser) => new NativeExtractor { Parser = parser };

        public INativeGenerator BuildNativeGenerator(INativeFileWriter writer) => new NativeGenerator { Writer = writer };

        public IFileGenerator BuildFileGenerator(IBilingualWriter writer) => new FileGenerator(writer);

        public IFileGenerator BuildFileGenerator(INativeGenerator nativeGenerator)
        {
            if (!(nativeGenerator is IBilingualWriter writer))
            {
                throw new ArgumentException("The native generator does not write bilingual content.", nameof(nativeGenerator));
            }
            return new FileGenerator(writer);
        }

        public IMultiFileConverter GetConverterToBilingual(string[] nativeFilePaths, IBilingualDocumentGenerator bilingualGenerator,
            EventHandler<MessageEventArgs> messageHandler, Language suggestedSourceLanguage = null)
        {
            var converter = CreateConverter(messageHandler);
            foreach (var nativeFilePath in nativeFilePaths)
            {
                converter.AddExtractor(BuildExtractor(converter, nativeFilePath, suggestedSourceLanguage, null));
            }
            converter.BilingualDocumentGenerator = bilingualGenerator;
            return converter;
        }

        public IMultiFileConverter GetConverterToBilingual(string[] nativeFilePaths, IBilingualDocumentGenerator bilingualGenerator,
            EventHandler<MessageEventArgs> messageHandler, System.Globalization.CultureInfo suggestedSourceLanguage)
        {
            return GetConverterToBilingual(nativeFilePaths, bilingualGenerator, messageHandler,
                suggestedSourceLanguage == null ? null : new Language(suggestedSourceLanguage));
        }

        /// <summary>
        /// The target language, where given, is each file's and the document's.
        /// </summary>
        public IMultiFileConverter GetConverterToDefaultBilingual(string[] nativeFilePaths, string bilingualOutputFilePath, Language targetLanguage,
            Codepage suggestedCodepage, EventHandler<MessageEventArgs> messageHandler)
        {
            var converter = CreateConverter(messageHandler);
            foreach (var nativeFilePath in nativeFilePaths)
            {
                var extractor = BuildExtractor(converter, nativeFilePath, null, suggestedCodepage);
                if (targetLanguage != null)
                {
                    extractor.FileConversionProperties.TargetLanguage = targetLanguage;
                }
                converter.AddExtractor(extractor);
            }
            converter.BilingualDocumentGenerator = BuildDefaultBilingualGenerator(bilingualOutputFilePath);
            if (targetLanguage != null)
            {
                converter.DocumentProperties = converter.ItemFactory.CreateDocumentProperties();
                converter.DocumentProperties.TargetLanguage = targetLanguage;
            }
            return converter;
        }

        public IMultiFileConverter GetConverterToDefaultBilingual(string[] nativeFilePaths, string bilingualOutputFilePath, System.Globalization.CultureInfo suggestedSourceLanguage,
            Codepage suggestedCodepage, EventHandler<MessageEventArgs> messageHandler)
        {
            var converter = CreateConverter(messageHandler);
            var sourceLanguage = suggestedSourceLanguage == null ? null : new Language(suggestedSourceLanguage);
            foreach (var nativeFilePath in nativeFilePaths)
            {
                converter.AddExtractor(BuildExtractor(converter, nativeFilePath, sourceLanguage, suggestedCodepage));
            }
            converter.BilingualDocumentGenerator = BuildDefaultBilingualGenerator(bilingualOutputFilePath);
            return converter;
        }

        public IMultiFileConverter GetConverterToDefaultBilingual(IBilingualParser parser, string bilingualOutputFilePath)
        {
            var converter = CreateConverter(null);
            converter.AddExtractor(BuildFileExtractor(parser, null));
            converter.BilingualDocumentGenerator = BuildDefaultBilingualGenerator(bilingualOutputFilePath);
            return converter;
        }

        public IMultiFileConverter GetConverter(string filePath, EventHandler<MessageEventArgs> messageHandler)
        {
            var converter = CreateConverter(messageHandler);
            converter.AddExtractor(BuildExtractor(converter, filePath, null, null));
            return converter;
        }

        public IMultiFileConverter GetConverterToNative(string bilingualFilePath, EventHandler<MessageEventArgs> messageHandler)
        {
            return GetConverterToNative(bilingualFilePath, Path.GetDirectoryName(Path.GetFullPath(bilingualFilePath)), messageHandler);
        }

        public IMultiFileConverter GetConverterToNative(string bilingualFilePath, string outputFolder, EventHandler<MessageEventArgs> messageHandler)
        {
            var converter = CreateConverter(messageHandler);
            converter.AddExtractor(BuildExtractor(converter, bilingualFilePath, null, null));
            converter.Output = new NativeFileGenerationHandler(this, outputFolder);
            return converter;
        }

        private static MultiFileConverter CreateConverter(EventHandler<MessageEventArgs> messageHandler)
        {
            var converter = new MultiFileConverter();
            if (messageHandler != null)
            {
                converter.Message += messageHandler;
            }
            return converter;
        }

        /// <summary>
        /// The extractor of the file type that supports the file, with what sniffing found of the file.
        /// </summary>
        private IFileExtractor BuildExtractor(MultiFileConverter converter, string filePath, Language suggestedSourceLanguage, Codepage suggestedCodepage)
        {
            var match = GetBestMatchingFileTypeDefinition(filePath, suggestedSourceLanguage, suggestedCodepage, new ConversionMessageReporter(converter, filePath));
            if (match == null)
            {
                throw new FileTypeSupportException(string.Format("No file type supports the file '{0}'.", filePath));
            }
            var extractor = match.First.BuildExtractor();
            if (extractor == null)
            {
                throw new FileTypeSupportException(string.Format("The file type '{0}' reads no files.", match.First.FileTypeInformation.FileTypeDefinitionId.Id));
            }
            var sniffInfo = match.Second;
            var properties = extractor.FileConversionProperties;
            properties.InputFilePath = filePath;
            properties.OriginalFilePath = filePath;
            properties.CreationDate = DateTime.Now;
            properties.FileSnifferInfo = sniffInfo;
            var detectedEncoding = sniffInfo.DetectedEncoding?.First;
            properties.OriginalEncoding = detectedEncoding != null && detectedEncoding.IsValid ? detectedEncoding : suggestedCodepage ?? new Codepage();
            properties.SourceLanguage = sniffInfo.DetectedSourceLanguage?.First ?? suggestedSourceLanguage;
            properties.TargetLanguage = sniffInfo.DetectedTargetLanguage?.First;
            return extractor;
        }

        private IBilingualDocumentGenerator BuildDefaultBilingualGenerator(string bilingualOutputFilePath)
        {
            var generator = DefaultBilingualFileTypeDefinition.BuildBilingualDocumentGenerator();
            generator.Writer.OutputFilePath = bilingualOutputFilePath;
            return generator;
        }

        private IEnumerable<IFileTypeDefinition> CandidateDefinitions()
        {
            var candidates = _definitions.ToList();
            var id = new FileTypeDefinitionId(DefaultBilingualFileTypeDefinitionId);
            if (candidates.All(d => d.FileTypeInformation.FileTypeDefinitionId != id))
            {
                try
                {
                    candidates.Add(DefaultBilingualFileTypeDefinition);
                }
                catch (FileTypeSupportException)
                {
                    // No plug-in declares it: the manager knows only its own file types.
                }
            }
            return candidates;
        }

        private static bool MatchesFileName(IFileTypeInformation information, string filePath)
        {
            return information is FileTypeInformation fileTypeInformation
                ? fileTypeInformation.MatchesFileName(filePath)
                : new FileTypeInformation { FileDialogWildcardExpression = information.FileDialogWildcardExpression, Expression = information.Expression }.MatchesFileName(filePath);
        }

        private static IBilingualParser AsBilingualParser(INativeExtractor nativeExtractor)
        {
            if (!(nativeExtractor is IBilingualParser parser))
            {
                throw new ArgumentException("The native extractor does not read bilingual content.", nameof(nativeExtractor));
            }
            return parser;
        }

        /// <summary>
        /// A new builder for each file type component builder extension of the plug-in registry; templates only when
        /// asked for. A builder that can't be made is left out.
        /// </summary>
        private static IEnumerable<IFileTypeComponentBuilder> CreateComponentBuilders(bool includeTemplates)
        {
            var builders = new List<IFileTypeComponentBuilder>();
            foreach (IExtension extension in PluginManager.DefaultPluginRegistry.GetExtensionPoint<FileTypeComponentBuilderAttribute>().Extensions)
            {
                var attribute = (FileTypeComponentBuilderAttribute)extension.ExtensionAttribute;
                if (attribute.IsTemplate && !includeTemplates)
                {
                    continue;
                }
                try
                {
                    builders.Add((IFileTypeComponentBuilder)extension.CreateInstance());
                }
                catch (Exception exception)
                {
                    System.Diagnostics.Trace.TraceError("The file type component builder '{0}' could not be made: {1}", extension.ExtensionType, exception);
                }
            }
            return builders;
        }
    }
}
