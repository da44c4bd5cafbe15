/*
 * A background job that saves the session's alignment work as an align package file. A plain save
 * writes the session's own package, and only when the document is dirty. Save-as always writes,
 * using a copy of the package whose aligned bilingual path points to a temporary file. Afterwards
 * the session takes the new path, its dirty flag is cleared, and any temporary align file is
 * removed.
 */
using System.IO;
using Garletor.Core.Processing.Alignment.Api;
using Garletor.Core.Processing.Alignment.GarletorAlignPackage;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.TranslationStudio.AlignmentEditor.Jobs
{
    internal class SaveAlignmentJobRequest : AlignmentJobRequest
    {
        private readonly IAlignmentSession _session;
        private readonly IAlignmentEditorService _service;
        private readonly bool _saveAs;

        public SaveAlignmentJobRequest(IAlignmentSession session, string filePath, bool saveAs,
            IAlignmentEditorService service)
            : base(Path.GetFileName(filePath), true)
        {
            _session = session;
            _filePath = filePath;
            _saveAs = saveAs;
            _service = service;
            _errorTextTemplate = StringResources.AlignmentJobFailedToSaveFile;
        }

        public override void ExecuteJob(IJobExecutionContext context)
        {
            // With saveAs true the write happens even when nothing has changed; otherwise a clean
            // document is not written.
            if (_session.Document.IsDirty || _saveAs)
            {
                if (_saveAs)
                {
                    SaveAlignmentAs();
                }
                else
                {
                    SaveAlignment(_session.GarletorAlignPackage);
                }
            }
        }

        private void SaveAlignmentAs()
        {
            // The temporary file's name comes from the aligned bilingual path, or from the align
            // file path when that is null or empty.
            var alignedBilingualFilePath = _session.GarletorAlignPackage.AlignedBilingualFilePath;
            if (string.IsNullOrEmpty(alignedBilingualFilePath))
                alignedBilingualFilePath = _session.GarletorAlignFilePath;
            // The temporary file manager is disposed at the end of the using block, after
            // SaveAlignment returns.
            using (var tempFileManager = new TempFileManager(Path.GetFileName(alignedBilingualFilePath)))
            {
                // Because a copy is saved, setting its bilingual path does not change the
                // session's own package.
                var package = CreateGarletorAlignPackageFrom(_session.GarletorAlignPackage);
                package.AlignedBilingualFilePath = tempFileManager.FilePath;

                SaveAlignment(package);
            }
        }

        /// <summary>
        /// Fills the package with the session's alignment list, the paragraph unit built from the
        /// bilingual document, and the translation memory URI (the package's current TmPath is kept
        /// when no memory is set), then writes it to the target path. On a plain save this modifies
        /// the session's package in place.
        /// </summary>
        private void SaveAlignment(GarletorAlignPackage package)
        {
            package.Alignments = _session.AlignmentList;
            package.AlignmentSettingsInfo.TmPath = _session.TranslationMemory != null
                ? _session.TranslationMemory.Uri.ToString()
                : package.AlignmentSettingsInfo.TmPath;

            package.ParagraphUnit = AlignmentHelper.GetParagraphUnitFromBilingualDocument(_session.Document);
            _service.AlignmentService.UpdateGarletorAlignPackage(package, _filePath, ContentSource.Bilingualfile,
                ProgressHandler, MessageReporter);
        }

        /// <summary>
        /// Copies the five settings fields into a new object, so the TmPath change in SaveAlignment
        /// does not reach the session's settings.
        /// </summary>
        private AlignmentSettingsInfo CreateAlignmentSettingsInfoFrom(AlignmentSettingsInfo source)
        {
            return new AlignmentSettingsInfo
            {
                AlignmentMode = source.AlignmentMode,
                LeftDocumentLanguage = source.LeftDocumentLanguage,
                RightDocumentLanguage = source.RightDocumentLanguage,
                TmPath = source.TmPath,
                Version = source.Version
            };
        }

        /// <summary>
        /// ParagraphUnit and Alignments are shared references, but SaveAlignment reassigns both on
        /// the copy, so the source package's values stay as they were.
        /// </summary>
        private GarletorAlignPackage CreateGarletorAlignPackageFrom(GarletorAlignPackage source)
        {
            return new GarletorAlignPackage
            {
                AlignedBilingualFilePath = source.AlignedBilingualFilePath,
                ParagraphUnit = source.ParagraphUnit,
                Alignments = source.Alignments,
                AlignmentSettingsInfo = CreateAlignmentSettingsInfoFrom(_session.GarletorAlignPackage.AlignmentSettingsInfo)
            };
        }

        public override void AfterJobExecute(IJob job)
        {
            // The session now points at the file just written, so later plain saves go to the same
            // path.
            _session.GarletorAlignFilePath = _filePath;
            _session.ViewPart.SetEditorDocumentIsDirty(false);

            if (_session.HasTemporaryGarletorAlignFile)
                _session.RemoveTemporaryGarletorAlignFile();
        }
    }
}
