/*
 * Writes a batch of edited segments from a document to its translation memory through the
 * document's editor translation provider. `GetSegmentToUpdate` builds one update entry per segment
 * container, with its segment pair, neighbouring context pairs and file properties. `Update` sends
 * them in one request and runs it. It then reports the outcome of each entry back to the document,
 * and reports any messages as warnings. Containers and update entries are matched by array index,
 * so both must keep the same order and length.
 */
using System.Collections.Generic;
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Editor.TranslationMemory;
using Garletor.TranslationStudio.Common.Editing.BilingualEditor;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    internal class UpdateSegmentsToTranslationMemoryWorker
    {
        private readonly TranslatableDocument _document;
        private readonly ISegmentContainerNode[] _segmentContainers;
        private readonly IMessagesService _messagesService;
        private readonly bool _addAsNewTranslation;

        public UpdateSegmentsToTranslationMemoryWorker(TranslatableDocument document, 
            ISegmentContainerNode[] segmentContainers, bool addAsNewTranslation, IMessagesService messagesService)
        {
            _document = document;
            _segmentContainers = segmentContainers;
            _addAsNewTranslation = addAsNewTranslation;
            _messagesService = messagesService;
        }

        public void Update()
        {
            var updateSegments = GetSegmentToUpdate();
	        // When no user name is set for file-based TMs, the Windows user id becomes the default
	        // translation unit user.
	        var generalTranslationMemorySettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<GeneralTranslationMemorySettings>();

			var updateRequest =
                new Editor.TranslationMemory.TranslationUpdateRequest
                    {
                        TranslatableDocument = _document,
                        DocumentSegments = updateSegments,
                        AddAsNewTranslation = _addAsNewTranslation,
                        DocumentUpdate = true,
                        DefaultTranslationUnitUserId = string.IsNullOrEmpty(generalTranslationMemorySettings.FileBasedTmUserName)
                            ? UserHelper.WindowsUserId
                            : generalTranslationMemorySettings.FileBasedTmUserName
                    };

            ITranslationUpdate update = _document.EditorTranslationProvider.Update(updateRequest);

            try
            {
                // The request is only executed here; the import result, translation hash and
                // messages of each entry are read after `Start` returns.
                update.Start();

                if (_messagesService != null && update.CascadeMessages != null)
                {
                    _messagesService.AddRange(update.CascadeMessages, false);
                }

                // Entry i came from container i in `GetSegmentToUpdate`, so index pairing links
                // each result to its container.
                for (int i = 0; i < _segmentContainers.Length; i++)
                {
                    var container = _segmentContainers[i];
                    var updateSegment = updateSegments[i];
                    _document.OnSegmentUpdated(container, _document.EditorTranslationProvider, updateSegment.ImportResult, updateSegment.TranslationHash);

                    foreach (var message in updateSegment.Messages)
                    {
                        _messagesService.Report(ErrorLevel.Warning, StringResources.TranslationUpdate_Description,
                            string.Format(StringResources.TranslationUpdate_Failed, message), updateSegment.Segment.Target,
                            false, _document, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while running or reporting the update is rethrown wrapped, with the
                // original exception kept as the inner one.
                throw new ApplicationException("TM update failed.", ex);
            }
        }

        private ITranslationUpdateSegment[] GetSegmentToUpdate()
        {
            List<ITranslationUpdateSegment> segmentsToUpdate = new List<ITranslationUpdateSegment>();

            foreach (var container in _segmentContainers)
            {
                // Hidden tags are removed from the target before the segment pair is read, so the
                // TM receives the cleaned target.
                _document.ActiveView.CleanHiddenTagsInTarget(container.GetInternalSegmentRange());

                var segmentId = container.Segment.Properties.Id;
                ISegmentPair segment = container.Segment.ParentParagraphUnit.GetSegmentPair(segmentId);

                var seghelper = new SegmentContextHelper();
                // Context is collected from the neighbouring containers `GetSegmentsForContext`
                // returns for a span of 1, and each node is resolved to its segment pair by id.
                var contextSegmentNodes = seghelper.GetSegmentsForContext(container, 1);

                List<ISegmentPair> contextSegments = new List<ISegmentPair>();

                foreach (var node in contextSegmentNodes)
                {
                    var contextSegmentId = node.Segment.Properties.Id;
                    contextSegments.Add(node.Segment.ParentParagraphUnit.GetSegmentPair(contextSegmentId));
                }

                segmentsToUpdate.Add(new TranslationUpdateSegment()
                {
                    Segment = segment,
                    ContextSegments = contextSegments.ToArray(),
                    FileProperties = _document.ActiveView.GetFileProperties(segment)
                });
            }

            return segmentsToUpdate.ToArray();
        }
    }
}
