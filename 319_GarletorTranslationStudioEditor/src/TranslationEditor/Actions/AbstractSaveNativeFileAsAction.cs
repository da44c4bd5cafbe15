using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Common.UI;
using Garletor.TranslationStudio.Editor.Previews;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Saves the active document's file in its native format, as its file type generates it from the editor's content
    /// (its source or its target), under a name the user chooses; the bilingual document itself is not saved.
    /// </summary>
    abstract class AbstractSaveNativeFileAsAction : AbstractAction
    {
        private readonly IActiveDocumentCondition _condition;
        private readonly ISaveFileDialogFactory _saveFileDialogFactory;
        private readonly PreviewTempFileGenerator _fileGenerator = new PreviewTempFileGenerator();

        protected AbstractSaveNativeFileAsAction(IActiveDocumentCondition condition, ISaveFileDialogFactory saveFileDialogFactory)
        {
            _condition = condition;
            _saveFileDialogFactory = saveFileDialogFactory;
        }

        /// <summary>
        /// True to save the source, false to save the target.
        /// </summary>
        protected abstract bool Source { get; }

        protected abstract string DialogTitle { get; }

        protected override void OnInit()
        {
            base.OnInit();
            _condition.ValueChanged += ActiveDocumentConditionChanged;
            ActiveDocumentConditionChanged(null);
        }

        private void ActiveDocumentConditionChanged(Garletor.Desktop.Platform.Extensions.ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            var document = (TranslatableDocument)_condition.ActiveDocument;
            var fileProperties = document.FileProperties.FirstOrDefault();
            var originalPath = fileProperties?.FileConversionProperties.OriginalFilePath ?? fileProperties?.FileConversionProperties.InputFilePath;
            string filePath;
            using (var dialog = _saveFileDialogFactory.CreateDialog())
            {
                dialog.Title = DialogTitle;
                dialog.FileName = Path.GetFileName(originalPath);
                var extension = Path.GetExtension(originalPath);
                dialog.DefaultExt = extension;
                dialog.Filter = string.IsNullOrEmpty(extension) ? "*.*|*.*" : "*" + extension + "|*" + extension;
                dialog.OverwritePrompt = true;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                filePath = dialog.FileName;
            }

            // The file type writes the file under its original name in a temporary folder, from where it is copied.
            using (var generated = _fileGenerator.Generate(document, Source))
            {
                File.Copy(generated.FilePath, filePath, true);
            }
        }
    }
}
