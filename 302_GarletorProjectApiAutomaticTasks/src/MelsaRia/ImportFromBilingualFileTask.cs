using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor;
using Garletor.ProjectApi.AutomaticTasks.MelsaRia.Visitors;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;
using Microsoft.Extensions.Logging;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
    /// <summary>
    /// Imports a reviewed document into the bilingual file its mapping (<see cref="ImportFromReviewTaskSettings"/>)
    /// names: the document's broken segment marks are mended and its content hashes read
    /// (<see cref="DocxPrepressor"/>), the document is read through its file type, each segment the reviewer saw is
    /// cut out between its segment marks, and <see cref="TargetReviewImportProcessor"/> puts the changed segments
    /// (with the reviewer's tracked changes) into the bilingual file's targets, which becomes the file's new version.
    /// </summary>
    public class ImportFromBilingualFileTask : AbstractContentProcessorTaskImplementation
    {
        private readonly ILogger _logger;

        public ImportFromBilingualFileTask(ILoggerFactory loggerFactory)
        {
            _logger = loggerFactory.CreateLogger<ImportFromBilingualFileTask>();
        }

        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            base.ConfigureConverter(executingTaskFile, multiFileConverter);

            var settings = executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<ImportFromReviewTaskSettings>();
            var mapping = settings.ExternalReviewMappingItems.Value.Find(item => item.Guid.Equals(executingTaskFile.TranslatableFile.Guid));
            if (mapping == null || string.IsNullOrEmpty(mapping.ReviewFileFullPath))
            {
                executingTaskFile.ReportMessage(StringResources.ImportFromExternalReviewTask_Name,
                    string.Format(StringResources.ExportFromExternalReview_NoMapping, executingTaskFile.LocalFilePath), MessageLevel.Warning);
                return;
            }
            string reviewFilePath = mapping.ReviewFileFullPath;

            CheckCancel();
            if (settings.Backup.Value)
            {
                CreateFileBackup(executingTaskFile.LocalFilePath);
            }

            var prepressor = new DocxPrepressor();
            prepressor.Process(reviewFilePath);
            foreach (string invalidSegmentMark in prepressor.Errors)
            {
                executingTaskFile.ReportMessage(StringResources.ImportFromExternalReviewTask_Name,
                    string.Format(StringResources.ImportError_InvalidSegmentMark, invalidSegmentMark, reviewFilePath), MessageLevel.Warning);
            }
            if (!HasTrackedChanges(reviewFilePath))
            {
                executingTaskFile.ReportMessage(StringResources.ImportFromExternalReviewTask_Name,
                    string.Format(StringResources.ImportWarning_NoTrackChanges, reviewFilePath), MessageLevel.Warning);
            }

            CheckCancel();
            var errors = new List<string>();
            var segmentsUpdateCache = ReadReviewedSegments(reviewFilePath, errors, out IDocumentItemFactory itemFactory);
            foreach (string error in errors)
            {
                executingTaskFile.ReportMessage(StringResources.ImportFromExternalReviewTask_Name, $"{error}: [{reviewFilePath}]", MessageLevel.Warning);
            }

            var convertorSettings = new GarletorXliffConvertorSettings
            {
                ImportUpdateSegmentMode = GarletorXliffConvertorSettings.UpdateSegmentMode.HasTarget,
                UpdateSegmentStatusChanged = true,
                NewSegmentStatusChanged = settings.ConfirmationLevel.Value
            };
            multiFileConverter.AddBilingualProcessor(new TargetReviewImportProcessor(convertorSettings, segmentsUpdateCache,
                prepressor.SegmentHashes ?? new SegmentHashes(), executingTaskFile, itemFactory, _logger));
        }

        /// <summary>
        /// The bilingual file becomes the new version where the reviewed document was imported into it.
        /// </summary>
        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            return new FileContentProcessingResult(multiFileConverter.GetBilingualProcessors().OfType<TargetReviewImportProcessor>().Any());
        }

        /// <summary>
        /// Reads the reviewed document through the file type that takes it and keeps each segment found between its
        /// segment marks, by the ids of its paragraph unit and segment.
        /// </summary>
        private SegmentsUpdateCache ReadReviewedSegments(string reviewFilePath, List<string> errors, out IDocumentItemFactory itemFactory)
        {
            var segmentsUpdateCache = new SegmentsUpdateCache();
            var converter = FilterManager.GetConverter(reviewFilePath, null);
            itemFactory = converter.ItemFactory;
            converter.AddBilingualProcessor(new ReviewedDocumentReader(segmentsUpdateCache, itemFactory, errors, reviewFilePath));
            converter.Parse();
            return segmentsUpdateCache;
        }

        /// <summary>
        /// Whether the reviewer's changes in the document are tracked: changes made without are not imported.
        /// </summary>
        private static bool HasTrackedChanges(string reviewFilePath)
        {
            using (var document = DocxUtil.OpenDocument(reviewFilePath, false))
            {
                var body = document.MainDocumentPart.Document.Body;
                return body.Descendants<InsertedRun>().Any() || body.Descendants<DeletedRun>().Any();
            }
        }

        /// <summary>
        /// Copies the bilingual file beside itself as "NAME.backup001" (the first number not taken) before the import
        /// changes it.
        /// </summary>
        private static void CreateFileBackup(string path)
        {
            string backupPath;
            int number = 1;
            do
            {
                backupPath = string.Format("{0}.backup{1:000}", path, number++);
            }
            while (File.Exists(backupPath));
            File.Copy(path, backupPath);
        }

        /// <summary>
        /// Cuts each paragraph of the reviewed document into the segments its segment marks enclose: the marks are
        /// brought to one level, comments that span several segments are split, and the segments are kept.
        /// </summary>
        private class ReviewedDocumentReader : AbstractBilingualContentProcessor
        {
            private readonly ReviewParagraphSegmentator _segmentator;
            private readonly IDocumentItemFactory _itemFactory;
            private readonly List<string> _errors;
            private readonly string _filePath;

            public ReviewedDocumentReader(SegmentsUpdateCache segmentsUpdateCache, IDocumentItemFactory itemFactory, List<string> errors, string filePath)
            {
                _segmentator = new ReviewParagraphSegmentator(segmentsUpdateCache);
                _itemFactory = itemFactory;
                _errors = errors;
                _filePath = filePath;
            }

            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
            {
                if (!paragraphUnit.IsStructure)
                {
                    new SegmentMarkerLevelAdjustor().ProcessParagraph(paragraphUnit.Source);
                    new CommentSplitter().ProcessParagraph(paragraphUnit.Source, _itemFactory);
                    _segmentator.ProcessParagraph(paragraphUnit.Source, _itemFactory, _errors, _filePath);
                }
                base.ProcessParagraphUnit(paragraphUnit);
            }
        }
    }
}
