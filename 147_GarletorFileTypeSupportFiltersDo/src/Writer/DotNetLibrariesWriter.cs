/*
 * Turns translated paragraph units back into a culture-specific satellite resource assembly for a
 * source .NET library. InitializeSettings must run first, because SetFileProperties reads
 * _settings. SetFileProperties finds the source assembly and chooses a WPF or ResX satellite
 * writer. It also works out the target culture and its text direction, and wires a
 * SatelliteGenerator that works in a temporary directory. Each paragraph unit then passes through
 * the hotkey validator and that writer. FileComplete builds the satellite, signs it and moves it
 * to the output path, so SetOutputProperties must have supplied OutputFileProperties before then.
 */
using System;
using System.IO;
using System.Linq;
using ICSharpCode.Decompiler.Metadata;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Extensions;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Settings;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Validators;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Writer.SatelliteWriters;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Writer
{
    internal class DotNetLibrariesWriter: AbstractBilingualFileTypeComponent, IBilingualWriter, ISettingsAware
    {
        #region Fields

        /// <summary>
        /// Stays null until SetOutputProperties runs; GetContentRestriction falls back to
        /// TargetOnly while it is null.
        /// </summary>
        protected INativeOutputFileProperties OutputFileProperties;
        protected string SourceFilePath;
        /// <summary>
        /// One shared instance, handed to the satellite writer so every paragraph is flattened with
        /// the same escaping rules.
        /// </summary>
        protected readonly ParagraphUnitTextCollector ParagraphUnitTextCollector;
        /// <summary>
        /// Either a neutral name such as "fr" or a specific name such as "fr-FR", depending on
        /// UseNeutralCultures.
        /// </summary>
        protected string TargetCulture;
        /// <summary>
        /// Temporary folder where the satellite is built; it is deleted only after the finished
        /// file has been moved to the output path.
        /// </summary>
        protected string workingDirectory;

        private SatelliteGenerator _satelliteGenerator;
        private DllSigner _dllSigner;

        private bool _targetIsRTL;
        private CommonSettings _settings;

        private UniqueHotKeysValidator _uniqueHotKeysValidator;
        private SatelliteWriters.ISatelliteWriter _satelliteWriter;

        #endregion

        public DotNetLibrariesWriter()
        {
            ParagraphUnitTextCollector = new ParagraphUnitTextCollector();
        }

        #region IFileTypeComponent Members

        /// <summary>
        /// With a null bundle, or a bundle without this configuration group, the settings keep
        /// their CommonSettings defaults.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settings = new CommonSettings();
            if (settingsBundle != null && settingsBundle.ContainsSettingsGroup(configurationId))
            {
                _settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            }
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _uniqueHotKeysValidator = new UniqueHotKeysValidator { MessageReporter = MessageReporter };
            // The signing key comes from settings, so InitializeSettings must already have run.
            _dllSigner = new DllSigner(_settings.SigningKey);

            SourceFilePath = GetSourceFilePath(fileInfo.FileConversionProperties);

            // The stream and PEFile are disposed when this block ends, so anything that reads the
            // module must happen inside it.
            using (var fileStream = new FileStream(SourceFilePath, FileMode.Open, FileAccess.Read))
            using (var module = new PEFile(SourceFilePath, fileStream))
            {
                // Different writers are used depending on whether WPF or WindowsForms are being used.
                // WPF can be detected from the mere existence of a resource ".g.resources".
                var resourcesDictionary = module.Resources
                    .Where(r => r.ResourceType == ResourceType.Embedded)
                    .Any(r => r.Name.EndsWith(".g.resources", StringComparison.Ordinal));

                // True when any embedded resource name ends with ".g.resources", compared
                // case-sensitively; otherwise the ResX writer handles WinForms-style resources.
                if (resourcesDictionary)
                {
                    _satelliteWriter = new WpfSatelliteWriter();
                }
                else
                {
                    _satelliteWriter = new ResxSatelliteWriter();
                }

                workingDirectory = FileUtils.GetTempFilterDirectory();
                // For a target of fr-FR, neutral cultures give "fr" and specific cultures give
                // "fr-FR"; the chosen name also feeds the language lookup below.
                TargetCulture = _settings.UseNeutralCultures
                    ? fileInfo.FileConversionProperties.TargetLanguage.CultureInfo.TwoLetterISOLanguageName
                    : fileInfo.FileConversionProperties.TargetLanguage.CultureInfo.Name;

                var targetLanguageInfo = (LanguageData)LanguageRegistryApi.Instance.GetLanguage(TargetCulture);
                // Only an exact "rtl" direction string turns on right-to-left handling in the
                // satellite writer.
                _targetIsRTL = targetLanguageInfo.Direction == "rtl";

                // The generator reads the public key and assembly attributes in its constructor,
                // so it must be built while the module is still open.
                _satelliteGenerator = new SatelliteGenerator(workingDirectory, module, TargetCulture);
                _satelliteWriter.SatelliteGenerator = _satelliteGenerator;
                _satelliteWriter.TargetCulture = TargetCulture;
                _satelliteWriter.ParagraphUnitTextCollector = ParagraphUnitTextCollector;
                _satelliteWriter.TargetIsRtl = _targetIsRTL;
            }
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            OutputFileProperties = properties;
        }

        /// <summary>
        /// The validator sees each unit before the satellite writer writes it.
        /// </summary>
        public virtual void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _uniqueHotKeysValidator.ProcessParagraphUnit(paragraphUnit);
            _satelliteWriter.ProcessParagraphUnit(paragraphUnit, GetContentRestriction());
        }

        /// <summary>
        /// Works only from persisted properties; for a source App.dll it proposes
        /// App.resources.dll, and it throws when the source assembly cannot be found.
        /// </summary>
        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
            var sourceFilePath = GetSourceFilePath(fileProperties);
            var assemblyFileName = Path.GetFileNameWithoutExtension(sourceFilePath) + ".resources.dll";
            proposedFileInfo.FileTypeName = "resources.dll";
            proposedFileInfo.Filename = assemblyFileName;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Drops references only; the temporary directory is removed by
        /// MoveSatelliteToOutputDirectory, not here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            _satelliteGenerator = null;
            _dllSigner = null;   
        }

        #endregion

        /// <summary>
        /// Looks for the dependency with the filter's id. It prefers the current path when that
        /// file exists, then the original path if it is on disk. Otherwise it keeps scanning and
        /// finally throws FileNotFoundException.
        /// </summary>
        private string GetSourceFilePath(IPersistentFileConversionProperties fileProperties)
        {
            for (int i = 0; i < fileProperties.DependencyFiles.Count; i++)
            {
                var dependency = fileProperties.DependencyFiles[i];
                if (dependency.Id == ".NetLibraries.DependencyFileId")
                {
                    if (dependency.FileExists)
                    {
                        return dependency.CurrentFilePath;
                    }
                    if (new FileInfo(dependency.OriginalFilePath).Exists)
                    {
                        return dependency.OriginalFilePath;
                    }
                }
            }
            throw new FileNotFoundException("Source file not found");
        }

        protected ContentRestriction GetContentRestriction()
        {
            // Decides whether the source or the target text is written; with no output properties
            // it uses the target text.
            return OutputFileProperties?.ContentRestriction ?? ContentRestriction.TargetOnly;
        }

        #region IBilingualWriter

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void Complete()
        {
        }

        /// <summary>
        /// Order matters: EndOfFile lets the writer finish first, Generate compiles to the
        /// temporary path, and signing must happen before the file is moved.
        /// </summary>
        public virtual void FileComplete()
        {
            _satelliteWriter.EndOfFile();

            var satelliteTemporaryPath = _satelliteGenerator.Generate();
            SignSatellite(satelliteTemporaryPath);
            MoveSatelliteToOutputDirectory(satelliteTemporaryPath);
        }

        /// <summary>
        /// A signing failure of this exception type only becomes a warning, so the satellite is
        /// still moved, unsigned; other exceptions propagate.
        /// </summary>
        private void SignSatellite(string satelliteTemporaryPath)
        {
            try
            {
                _dllSigner.Sign(satelliteTemporaryPath);
            }
            catch (FileTypeSupportException ex)
            {
                MessageReporter.ReportMessage(this, "", ErrorLevel.Warning, ex.Message, "");
            }
        }

        private void MoveSatelliteToOutputDirectory(string satelliteTemporaryPath)
        {
            // An existing output file is deleted first because File.Move without overwrite throws
            // when the destination exists.
            if (OutputFileProperties.OutputFilePath != null && File.Exists(OutputFileProperties.OutputFilePath))
            {
                File.Delete(OutputFileProperties.OutputFilePath);
            }

            // Some projects require the satellite dlls to be arranged in culture-specific directories unfortunately.
            if (!_settings.PlaceDllInCultureFolder)
            {
                File.Move(satelliteTemporaryPath, OutputFileProperties.OutputFilePath);
            }
            else
            {
                // Move the culture specific dll to a new directory of the culture name, based on the original
                // output folder location.
                var folderName = new DirectoryInfo(OutputFileProperties.OutputFilePath).Parent.Name;
                // Example: with output C:\out\App.resources.dll and culture "de", the parent "out"
                // differs from "de", so the file goes to C:\out\de\App.resources.dll; if the
                // parent is already "de" it moves there directly.
                if (folderName != TargetCulture)
                {
                    var targetSatellitePath = Path.Combine(Path.GetDirectoryName(OutputFileProperties.OutputFilePath), TargetCulture);
                    Directory.CreateDirectory(targetSatellitePath);

                    var outputSatelliteFilename = Path.Combine(targetSatellitePath, Path.GetFileName(OutputFileProperties.OutputFilePath));
                    if (File.Exists(outputSatelliteFilename))
                    {
                        File.Delete(outputSatelliteFilename);
                    }

                    File.Move(satelliteTemporaryPath, outputSatelliteFilename);
                }
                else
                {
                    File.Move(satelliteTemporaryPath, OutputFileProperties.OutputFilePath);
                }
            }

            // Reached only after a successful move.
            FileUtils.DeleteTempFilterDirectory(workingDirectory);
        }

        #endregion
    }
}
