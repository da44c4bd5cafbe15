/*
 * Extracts an IDML package, parses the extracted files and builds styles, then writes the package
 * back to a target file. Call Initialize first, then Parse, then Update. DeleteTempArchive removes
 * the extraction folder and disposes the package service's extract manager. Progress events from
 * the package service and the parser are forwarded to subscribers of this class's Progress event.
 */
namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common {
    using System;
    using System.IO;

    using Factories;
    using FileFormat.DocumentControllerFramework;
    using Framework.NativeApi;
    using FileFormat.Datacontainers;
    using FileFormat.Common;
    using FileFormat.Filter;

    public class CDocumentExtractImpl {
        private IFilterFactory _FilterFactory;
        private CPackageService _PackageService;
        private SettingsCollection _Settings;
        private string _TargetFileName;

        public string ArchiveFilePath { get; set; }

        public string ExtractArchivePath { get; set; }

        public CDocumentParser DocumentParser { get; set; }

        public event EventHandler<ProgressEventArgs> Progress;

        /// <summary>
        /// Without this overload _TargetFileName stays null, and Update passes that null to
        /// InitializeForCompress.
        /// </summary>
        public void Initialize(string sourceFileName, string targetFileName, SettingsCollection settings, IFilterFactory factory) {
            Initialize(sourceFileName, factory, settings);
            
            // Target file name to be update.
            _TargetFileName = targetFileName;
        }

        public void Initialize(string fileName, IFilterFactory factory, SettingsCollection settings) {
            DocumentParser = new CDocumentParser();
            _FilterFactory = factory;
            _Settings = settings;

            ArchiveFilePath = fileName;
            // Placeholder until ExtractPackage replaces it with the folder the package service
            // actually extracted to; DeleteTempArchive deletes only that folder, never this one.
            ExtractArchivePath = Path.GetTempPath();
            // Sent before Parse; a handler subscribed later misses this 1 percent report.
            FireOnProgress(1);
        }

        public void Parse() {
            // Adds the handlers subscribed to Progress at this moment, so a handler that
            // subscribes during parsing is not forwarded to.
            DocumentParser.Progress += this.Progress;
            BuildDocument();
            DocumentParser.Progress -= this.Progress;
        }

        /// <summary>
        /// The parser writes its changes before compression so that the package is built from the
        /// updated files; if Parse never ran, a package service is fetched here.
        /// </summary>
        public void Update() {
            DocumentParser.Update();

            if (_PackageService == null) {
                _PackageService = (CPackageService) _FilterFactory.GetInstanceByName("CPackageService");
            }

            _PackageService.InitializeForCompress(ArchiveFilePath, ExtractArchivePath, _TargetFileName);
            _PackageService.Compress();
        }

        public void DeleteTempArchive() {
            try {
                // Deletes only a folder set by ExtractPackage, not the system temp folder that
                // Initialize puts here as a starting value.
                if (Directory.Exists(ExtractArchivePath)
                    && !string.Equals(ExtractArchivePath, Path.GetTempPath(), StringComparison.OrdinalIgnoreCase)) {
                    Directory.Delete(ExtractArchivePath, true);
                }

                // When no package service exists this line throws; the empty catch swallows that
                // exception and any deletion error, so this method never throws.
                _PackageService.ExtractManager.Dispose();
            } catch (Exception) {
            }
        }

        private void FireOnProgress(float percent) {
            if (Progress != null) {
                // The float is cast to byte, so 15 is sent as 15 and any fraction is cut off.
                Progress(this, new ProgressEventArgs((byte) percent));
            }
        }

        private void BuildDocument() {
            // Has to run first, because it replaces ExtractArchivePath with the folder the parser
            // reads from.
            ExtractPackage();
            DocumentParser.Initialize(_FilterFactory, ExtractArchivePath, _Settings);
            DocumentParser.Parse();
            var styleBuilder = (CStyleBuilder) _FilterFactory.GetInstanceByName("CStyleBuilder");
            styleBuilder.Document = DocumentParser.Document;
            styleBuilder.Build();
        }

        private void ExtractPackage() {
            // A new instance is fetched on every extract; Update reuses it rather than fetching
            // another.
            _PackageService = (CPackageService) _FilterFactory.GetInstanceByName("CPackageService");
            _PackageService.InitializeForExtract(ArchiveFilePath);
            _PackageService.Progress += this.Progress;
            _PackageService.Extract();
            _PackageService.Progress -= this.Progress;
            ExtractArchivePath = _PackageService.ExtractPath;
            FireOnProgress(15);
        }
    }
}
