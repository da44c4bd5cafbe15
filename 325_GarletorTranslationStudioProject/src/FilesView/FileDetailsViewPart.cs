/*
 * Shows details of the files selected in the file list. OnInit subscribes to the selection-changed
 * event, and each event makes sure the detail control exists through GetControl before passing it
 * the selected files. The control is built on the first GetControl call, and that same instance
 * serves both the platform and the event handler.
 */
using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
    class FileDetailsViewPart : AbstractViewPart
    {
        private FileDetailsViewPartControl _control;
        private readonly IStudio _studio;
        private readonly IEventAggregator _eventAggregator;

        public FileDetailsViewPart(IStudio studio, IEventAggregator eventAggregator)
        {
            _studio = studio;
            _eventAggregator = eventAggregator;
        }

        protected override void OnInit(ISettingsGroup settings)
        {
            base.OnInit(settings);

            // Selection changes published before this subscription are not seen by this part.
            _eventAggregator.GetEvent<FilesListSelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChangedEvent);
        }

        private void OnSelectedFilesChangedEvent(FilesListSelectedFilesChangedEvent filesChangedEvent)
        {
            // Creates the control through GetControl if it has not been requested yet.
            GetControl();
            _control.Files = filesChangedEvent.SelectedFiles;
        }

        public override IInternalUIControl GetControl()
        {
            return _control ?? (_control = new FileDetailsViewPartControl(_studio));
        }
    }
}
