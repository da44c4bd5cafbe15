/*
 * Writes the translated JSON file. SetOutputProperties must come before SetFileProperties, which
 * finds the original document through the dependency the parser registered, opens a lifetime scope
 * that also offers the output properties, and loads the document into the writer context.
 * Translated units and embedded content go through IJsonWriterPublisher, which works on that
 * context, and FileComplete serializes the context's JSON with indentation in the target encoding.
 * The output is therefore laid out again, whatever the original layout was.
 */
using System.IO;
using Autofac;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Json.Bootstrap;
using Garletor.FileTypeSupport.Filters.Json.Context;
using Garletor.FileTypeSupport.Filters.Json.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.Json.Parser;
using Garletor.FileTypeSupport.Filters.Json.Resources;
using Garletor.FileTypeSupport.Filters.Json.Services;
using Garletor.FileTypeSupport.Filters.Json.Settings;
using Garletor.FileTypeSupport.Filters.Json.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.Json
{
    /// <summary>
    /// Reads the original document into the writer context, puts each translated value at its path
    /// and writes the document in the target encoding, with or without a byte-order mark as the
    /// writer settings say.
    /// </summary>
    internal sealed class JsonWriter : AbstractBilingualFileTypeComponent, IBilingualWriter, ISettingsAware, ISubContentAware
    {
        /// <summary>
        /// Root container for this writer; services that need the output properties come from the
        /// scope instead.
        /// </summary>
        private readonly IContainer _container = BootRegistry.Configure();
        /// <summary>
        /// Created in SetFileProperties and used by every later call, so those calls need
        /// SetFileProperties first.
        /// </summary>
        private ILifetimeScope _scope;
        private INativeOutputFileProperties _outputProperties;
        private IFileProperties _fileProperties;
        private string _sourceFilePath;
        private IParagraphUnit _currentStructureParagraphUnit;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            // JsonWriterContext is one instance for the container, so the scope opened later
            // resolves this same instance with these settings.
            _container.Resolve<JsonWriterContext>().WriterSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputProperties = properties;
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _fileProperties = fileInfo;
            _sourceFilePath = GetSourceFilePath(fileInfo.FileConversionProperties);
            // The registration's lambda reads the field when the properties are resolved, so it
            // yields whatever SetOutputProperties stored, or null if it was never called.
            _scope = _container.BeginLifetimeScope(builder => builder.Register(c => _outputProperties).As<INativeOutputFileProperties>());

            var encoding = EncodingHelper.DetermineTargetEncoding(fileInfo.FileConversionProperties);
            // DateParseHandling.None keeps date-like strings as their text, as the parser read
            // them, so those values are written back unchanged.
            using (var reader = new JsonTextReader(new StreamReader(_sourceFilePath, encoding, true)) { DateParseHandling = DateParseHandling.None })
            {
                _scope.Resolve<JsonWriterContext>().Initialize(JToken.ReadFrom(reader));
            }
        }

        /// <summary>
        /// A structure unit carries no text; it is remembered until its embedded content arrives
        /// through AddSubContent.
        /// </summary>
        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.IsStructure)
            {
                // Only the latest structure unit is kept, so each embedded value's structure unit
                // must come before its sub content and before the next structure unit.
                _currentStructureParagraphUnit = paragraphUnit;
                return;
            }

            _scope.Resolve<IJsonWriterPublisher>().PublishParagraphUnit(paragraphUnit);
        }

        public void AddSubContent(Stream subContentStream)
        {
            using (var reader = new StreamReader(subContentStream))
            {
                // The path comes from the metadata ParagraphUnitTokenConsumer put on the structure
                // unit, so the embedded translation lands on the value it came from.
                _scope.Resolve<IJsonWriterPublisher>().PublishSubContent(new TranslatedJsonToken
                {
                    JsonPath = _currentStructureParagraphUnit.GetDefaultContextMetadata(ParagraphUnitTokenConsumer.JsonPathMetadataKey),
                    Content = reader.ReadToEnd()
                });
            }
        }

        public void FileComplete()
        {
            var context = _scope.Resolve<JsonWriterContext>();
            // The encoding comes from the output properties together with the conversion
            // properties.
            var encoding = EncodingHelper.GetTargetEncoding(_outputProperties, _fileProperties.FileConversionProperties);
            // JSON is written in a UTF encoding; any other target encoding gives way to UTF-8.
            if (!EncodingHelper.IsUTFEncoding(encoding))
            {
                MessageReporter?.ReportMessage(this, StringResources.FileTypeName, ErrorLevel.Warning,
                    string.Format(StringResources.UnsupportedTargetEncoding, encoding.WebName), null);
            }

            var encodingHelper = _scope.Resolve<EncodingHelper>();
            // && binds tighter than ||: AddIfNotPresent always writes a BOM; DontAddIfNotPresent
            // writes one only when the source file began with one; any other setting writes none.
            var writeBom = context.WriterSettings.BomHandling == UtfBomHandling.AddIfNotPresent
                           || context.WriterSettings.BomHandling == UtfBomHandling.DontAddIfNotPresent && encodingHelper.IsUtfBomPresent(_sourceFilePath);

            // Formatting.Indented sets the output's whitespace, not the source.
            _scope.Resolve<IFileService>().WriteTextInFile(_outputProperties.OutputFilePath,
                context.Json.ToString(Formatting.Indented), EncodingHelper.GetEncodingForSetting(encoding, writeBom));
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
            // The scope is null when SetFileProperties never ran.
            _scope?.Dispose();
            _container.Dispose();
        }

        private static string GetSourceFilePath(IPersistentFileConversionProperties fileProperties)
        {
            // Only dependencies with the parser's id count: the current path when that file
            // exists, else the original path when it exists; the first one found wins.
            foreach (var dependencyFile in fileProperties.DependencyFiles)
            {
                if (dependencyFile.Id != JsonParser.DependencyFileId)
                {
                    continue;
                }

                if (dependencyFile.FileExists)
                {
                    return dependencyFile.CurrentFilePath;
                }

                if (File.Exists(dependencyFile.OriginalFilePath))
                {
                    return dependencyFile.OriginalFilePath;
                }
            }

            // Reached when no dependency has the id or neither path exists.
            throw new FileNotFoundException(StringResources.SourceFileNotFoundError);
        }
    }
}
