using System.Globalization;
using System.IO;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Idml.Factories;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Parser
{
    /// <summary>
    /// The IDML file type's parser: unpacks the package, reads its document map, styles and preferences
    /// (<see cref="CDocumentExtractImpl"/>), its file information where the settings ask for it, and sends the
    /// document's text through <see cref="CParserVisitor"/>. The package is kept as the original file the writer
    /// writes the translation into.
    /// </summary>
    public class CFileParser : AbstractNativeFileParser, INativeContentCycleAware, ISettingsAware
    {
        private readonly SettingsCollection _settings = new SettingsCollection();
        private readonly IFilterFactory _factory = new CFilterFactory();
        private IPersistentFileConversionProperties _fileConversionProperties;
        private CDocumentExtractImpl _extract;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            Populate(_settings, settingsBundle, configurationId);
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileConversionProperties = properties.FileConversionProperties;
            _settings.FontMapping.SourceCulture = _fileConversionProperties.SourceLanguage?.CultureInfo;
            _settings.FontMapping.TargetCulture = _fileConversionProperties.TargetLanguage?.CultureInfo;
        }

        public void StartOfInput()
        {
            var inputFilePath = _fileConversionProperties.InputFilePath;
            if (!File.Exists(inputFilePath))
            {
                throw new FileTypeSupportException(string.Format(CultureInfo.InvariantCulture, StringResources.SourceFileNotFound, inputFilePath));
            }
            var dependencyFile = PropertiesFactory.CreateDependencyFileProperties(inputFilePath);
            dependencyFile.Id = FrameworkImplConst.OriginalFileDependencyId;
            dependencyFile.OriginalFilePath = _fileConversionProperties.OriginalFilePath ?? inputFilePath;
            dependencyFile.OriginalLastChangeDate = File.GetLastWriteTimeUtc(inputFilePath);
            dependencyFile.ExpectedUsage = DependencyFileUsage.Generation;
            dependencyFile.Description = StringResources.FileTypeDocumentName;
            _fileConversionProperties.DependencyFiles.Add(dependencyFile);
        }

        public void EndOfInput()
        {
        }

        protected override void BeforeParsing()
        {
            OnProgress((byte)FrameworkImplConst.PercentInitial);
            _extract = Open(_fileConversionProperties.InputFilePath, null, _factory, _settings, percent => OnProgress(percent));
        }

        /// <summary>
        /// Sends the whole document in one call.
        /// </summary>
        protected override bool DuringParsing()
        {
            var document = _extract.DocumentParser.Document;
            document.Accept(new CParserVisitor(Output, PropertiesFactory, _settings, _extract.ExtractArchivePath, _factory, OnProgress));
            OnProgress((byte)FrameworkImplConst.PercentDocumentCompleted);
            return false;
        }

        protected override void AfterParsing()
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The settings of the file type's pages: the common settings, the paragraph styles' contexts and the font
        /// mapping.
        /// </summary>
        internal static void Populate(SettingsCollection settings, ISettingsBundle settingsBundle, string configurationId)
        {
            settings.Common.PopulateFromSettingsBundle(settingsBundle, configurationId);
            var documentStructure = new DocumentStructureSettings();
            documentStructure.PopulateFromSettingsBundle(settingsBundle, configurationId);
            settings.ParagraphStyleMappings = documentStructure.ParagraphStyleMappings;
            var fontMapping = new FontMappingSettings();
            fontMapping.PopulateFromSettingsBundle(settingsBundle, configurationId);
            settings.FontMapping.Settings = fontMapping;
        }

        /// <summary>
        /// Unpacks and reads the package: its document map, graphic, styles and preferences, and its file information
        /// where the settings ask for it; with a target path, to be packed into that file once written again.
        /// </summary>
        internal static CDocumentExtractImpl Open(string packagePath, string targetPath, IFilterFactory factory, SettingsCollection settings, System.Action<byte> progress)
        {
            var extract = new CDocumentExtractImpl();
            if (progress != null)
            {
                extract.Progress += (sender, e) => progress(e.ProgressValue);
            }
            if (targetPath == null)
            {
                extract.Initialize(packagePath, factory, settings);
            }
            else
            {
                extract.Initialize(packagePath, targetPath, settings, factory);
            }
            try
            {
                extract.Parse();
                if (settings.Common.ProcessFileInfo != Idml.Common.MultiSelect.False)
                {
                    ReadFileInfo(extract, factory, settings);
                }
            }
            catch
            {
                // Until the package is unpacked the extraction path is the temporary folder itself, which must stay.
                if (!IsTemporaryFolder(extract.ExtractArchivePath))
                {
                    extract.DeleteTempArchive();
                }
                throw;
            }
            return extract;
        }

        /// <summary>
        /// Reads the package's XMP metadata (META-INF/metadata.xml), where it has any, into the document's file
        /// information.
        /// </summary>
        private static void ReadFileInfo(CDocumentExtractImpl extract, IFilterFactory factory, SettingsCollection settings)
        {
            var metadata = PackagePath.Resolve(extract.ExtractArchivePath, "META-INF/metadata.xml");
            if (metadata == null || !File.Exists(metadata))
            {
                return;
            }
            var document = extract.DocumentParser.Document;
            document.FileInformation = (FileFormat.Datacontainers.FileInfo)factory.CreatePhysicalInstance("FileInfo");
            document.FileInformation.Parent = document;
            var fileInfoProcessor = (FileInfoProcessor)factory.GetInstanceByName("FileInfoProcessor");
            fileInfoProcessor.Initialize(factory, settings, document.FileInformation, null, extract.ExtractArchivePath, RuleFileType.EXTRACTOR);
            fileInfoProcessor.ProcessFileInfoXML();
        }

        private static bool IsTemporaryFolder(string path)
        {
            var temporaryFolder = Path.GetFullPath(Path.GetTempPath()).TrimEnd(Path.DirectorySeparatorChar);
            return string.Equals(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar), temporaryFolder, System.StringComparison.Ordinal);
        }

        private void Close()
        {
            _extract?.DeleteTempArchive();
            _extract = null;
        }
    }
}
