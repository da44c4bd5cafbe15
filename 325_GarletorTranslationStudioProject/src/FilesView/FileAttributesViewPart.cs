/*
 * Shows attributes of the files selected in the files list. OnInit subscribes to the selection
 * event, and GetControl creates the control on first request and returns the same one afterwards.
 * The selected files are passed on as they are, without the source or type filtering used by the
 * statistics parts.
 */
using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
    internal class FileAttributesViewPart : AbstractViewPart
    {
        private readonly IEventAggregator _eventAggregator;

        private FileAttributesViewPartControl _control;

        public FileAttributesViewPart(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        protected override void OnInit(ISettingsGroup settings)
        {
            base.OnInit(settings);
            _eventAggregator.GetEvent<FilesListSelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChangedEvent);
        }

        private void OnSelectedFilesChangedEvent(FilesListSelectedFilesChangedEvent filesChangedEvent)
        {
            // Selections arriving before the control exists are dropped, not buffered.
            _control?.SetFiles(filesChangedEvent.SelectedFiles);
        }

        public override Garletor.Desktop.Platform.IInternalUIControl GetControl()
        {
            return _control ?? (_control = new FileAttributesViewPartControl());
        }
    }
}
