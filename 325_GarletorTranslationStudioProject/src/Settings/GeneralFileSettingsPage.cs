/*
 * Shows and edits the source and target language and the file properties of one translatable file.
 * OnActivate fills the control from the project, and also from the editor document open at the
 * file's local path, which it stores in _document. ValidateInput, CheckLanguageConflict and
 * UpdateFileProperties read that stored document, so OnActivate must run before them. Validation
 * rejects an in-place language pair whose default bilingual path is already open in another editor
 * document. Save first writes the languages into the project's first language direction, then
 * pushes the edited file properties into the open document.
 */
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    [Garletor.Desktop.Platform.Settings.SupportFilePreview]
    internal class GeneralFileSettingsPage : Garletor.Core.Settings.AbstractSettingsPage
    {
        private readonly ITranslatableFile _translatableFile;
        private readonly Garletor.Desktop.Platform.Services.IMessageService _messageService;
        private readonly IDefaultFilterManagerProvider _filterManagerProvider;
        private readonly IEditorService _editorService;

        /// <summary>
        /// Set to null by Dispose, after which GetControl returns null.
        /// </summary>
        private GeneralFileSettingsPageControl _control;
        /// <summary>
        /// Assigned only in OnActivate; it is null when the document open at the file path is not a
        /// translatable document, or when no document is open there.
        /// </summary>
        private ITranslatableDocument _document;

        public GeneralFileSettingsPage(ITranslatableFile translatableFile, Garletor.Desktop.Platform.Services.IMessageService messageService, 
            IDefaultFilterManagerProvider filterManagerProvider, IEditorService editorService)
        {
            _translatableFile = translatableFile;
            _messageService = messageService;
            _filterManagerProvider = filterManagerProvider;
            _editorService = editorService;

            // The control is built here so that GetControl can return it before OnActivate has
            // filled it.
            _control = new GeneralFileSettingsPageControl();
        }

        public override object GetControl()
        {
            return _control;
        }

        public override void ResetToDefaults()
        {
            // do nothing - there is no defaults for general file settings
        }

        public override void OnActivate()
        {
           
            IProject project = _translatableFile.Project;
            //We can actually open a translatable file in file-based project independently from what the project's solution setting is...
            _document = _editorService.Documents.GetDocumentByFilePath(_translatableFile.LocalFilePath) as ITranslatableDocument;

            // The source language always mirrors the project's source language and is locked,
            // whatever the project type.
            _control.LanguageChoiceControl.SourceLanguage = project.SourceLanguage;
            _control.LanguageChoiceControl.SourceLanguageInfo = Garletor.TranslationStudio.Common.Files.LanguageChoiceControl.LanguageInfo.None;
            _control.LanguageChoiceControl.AllowChangeSourceLanguage = false;

            // Only in-place projects can have their target language edited; every other project
            // shows a fixed target.
            if (project.IsInPlace)
            {
                if (_translatableFile.IsSource)
                {
                    _control.LanguageChoiceControl.AllowNoTargetLanguage = true;
                    // A source file in a project with exactly one target language preselects that
                    // target. With zero or several targets it gets an empty Language, which
                    // AllowNoTargetLanguage permits.
                    _control.LanguageChoiceControl.TargetLanguage = project.TargetLanguages.Length == 1 ? project.TargetLanguages[0] : new Garletor.Core.Globalization.Language(); 
                }
                else
                {
                    _control.LanguageChoiceControl.TargetLanguage = _translatableFile.Language;
                }
                _control.LanguageChoiceControl.TargetLanguageInfo = Garletor.TranslationStudio.Common.Files.LanguageChoiceControl.LanguageInfo.None;

                // The target stays editable when no document is open, or when the open document's
                // descriptor has a null or invalid target language.
                _control.LanguageChoiceControl.AllowChangeTargetLanguage = _document == null || Garletor.Core.Globalization.LanguageBase.IsNullOrInvalid(_document.Descriptor.TargetLanguage);
            }
            else
            {
                if (_translatableFile.IsSource)
                {
                    _control.LanguageChoiceControl.AllowNoTargetLanguage = true;
                    _control.LanguageChoiceControl.TargetLanguage = new Garletor.Core.Globalization.Language(); //since we didn't allow for no target language when the document is opened during creating the project, we don't have to do any handling for existing target languages now.
                }
                else
                {
                    _control.LanguageChoiceControl.TargetLanguage = _translatableFile.Language;
                }

                _control.LanguageChoiceControl.TargetLanguageInfo = Garletor.TranslationStudio.Common.Files.LanguageChoiceControl.LanguageInfo.None;
                // Outside in-place projects the target is never editable.
                _control.LanguageChoiceControl.AllowChangeTargetLanguage = false;
            }

            // File properties come from the open translatable document when there is one; OnActivate
            // sets it from the editor by file path.
            if (_document != null)
                _control.FileProperties = _document.FileProperties; 
        }

        public override bool ValidateInput()
        {
            IProject project = _translatableFile.Project;
            // The conflict check runs only for in-place projects; on a conflict the error is shown
            // and base validation is skipped.
            if (project.IsInPlace && !CheckLanguageConflict(_control.LanguageChoiceControl.SourceLanguage, _control.LanguageChoiceControl.TargetLanguage))
            {
                _messageService.ShowError(StringResources.GeneralFileSettingsPage_LanguageConflict);
                return false;
            }

            return base.ValidateInput();
        }
        public override void Save()
        {
            // Languages are saved before the file properties.
            UpdateProjectLanguages();

            UpdateFileProperties(); 
        }

        private void UpdateProjectLanguages()
        {
            IProject project = _translatableFile.Project;
            if (project.IsInPlace)
            {
                // Only the first language direction is considered; when the project has none, one
                // is created below if a valid target was chosen.
                ILanguageDirection direction = project.LanguageDirections.Length > 0 ? project.LanguageDirections[0] : null;

                try
                {
                    // Events on the existing direction are suspended while it changes, and the
                    // finally block resumes them even if an assignment throws.
                    if (direction != null)
                        direction.SuspendEvents();

                    // Equality checks skip assignments when the value did not change.
                    if (!project.SourceLanguage.Equals(_control.LanguageChoiceControl.SourceLanguage))
                        project.SourceLanguage = _control.LanguageChoiceControl.SourceLanguage;

                    // A null or invalid target leaves the language directions untouched.
                    if (!Garletor.Core.Globalization.LanguageBase.IsNullOrInvalid(_control.LanguageChoiceControl.TargetLanguage))
                    {
                        if (direction == null)
                        {
                            // The new direction pairs the project's source language, already
                            // updated above, with the chosen target.
                            direction = project.AddLanguageDirection(project.SourceLanguage, _control.LanguageChoiceControl.TargetLanguage);
                        }
                        else
                        {
                            if (!direction.TargetLanguage.Equals(_control.LanguageChoiceControl.TargetLanguage))
                                direction.TargetLanguage = _control.LanguageChoiceControl.TargetLanguage;
                        }
                    }
                }
                finally
                {
                    if (direction != null)
                        direction.ResumeEvents(true);
                }
            }
        }

        private bool CheckLanguageConflict(Garletor.Core.Globalization.Language sourceLanguage, Garletor.Core.Globalization.Language targetLanguage)
        {
            // blasting the original source file path rather than using the editor's filepath.
            string sourceFilePath = _document != null ? _document.Descriptor.FilePaths[0] : _translatableFile.LocalFilePath;
            // The bilingual path comes from the source path, the default filter manager and the
            // language pair, so changing either language gives a different path.
            string m_File = Garletor.TranslationStudio.Common.Files.FileUtil.MakeDefaultBingualFilePath(sourceFilePath, _filterManagerProvider.DefaultFilterManager, sourceLanguage, targetLanguage);
            // True means no conflict: the first other open document matching that path is absent
            // or is not a translatable document. The page's own document is excluded from the
            // search.
            return !(_editorService.Documents.FirstOrDefault(d => _document != d && d.Descriptor.IsSameDocument(m_File)) is ITranslatableDocument);
        }

        private void UpdateFileProperties()
        {
            // The control's UpdateFileProperties result is consulted only when a document is open,
            // and it gates the write-back.
            if (_document != null && _control.UpdateFileProperties())
            {
                foreach (Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties Registration in _control.FileProperties)
                {
                    // Each property set is written into the document's native bilingual document
                    // one at a time.
                    _document.NativeBilingualDocument.UpdateFileProperties(Registration);
                }
            }
        }

        public override void Dispose()
        {
            // The null check makes repeated Dispose calls harmless.
            if (_control != null)
            {
                _control.Dispose();
                _control = null;
            }
        }

        public override bool HasDefaultSettings
        {
            // False here is consistent with ResetToDefaults doing nothing.
            get { return false; }
        }
    }
}
