/*
 * Lets the user pick one or more documents through a file dialog and opens each one for
 * translation. The dialog is parented to the studio's native window, uses the default filter
 * manager, and also returns an encoding choice through an out parameter. Every selected file is
 * opened with that encoding when it is non-null and valid, otherwise with the opener's overload
 * that takes no encoding.
 */
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [Shortcut(Keys.Shift | Keys.Control | Keys.O)]
    [LicensedFeature("AllowOpenDocument")]
    internal class OpenDocumentAction : AbstractAction
    {
        private readonly IStudioWindow _studioWindow;
        private readonly ITranslatableDocumentFromPathOpener _documentFromPathOpener;
        private readonly IDefaultFilterManagerProvider _filterManagerProvider;
        private readonly IFileDialogOpener _fileDialogOpener;

        public OpenDocumentAction(IStudioWindow studioWindow, 
            ITranslatableDocumentFromPathOpener documentFromPathOpener, 
            IDefaultFilterManagerProvider filterManagerProvider,
            IFileDialogOpener fileDialogOpener)
        {
            _studioWindow = studioWindow;
            _documentFromPathOpener = documentFromPathOpener;
            _filterManagerProvider = filterManagerProvider;
            _fileDialogOpener = fileDialogOpener;
        }

        public override void Execute()
        {
            // show Microsoft Open File Dialog
            Codepage encoding;
            var fileNames = _fileDialogOpener.OpenProjectFilesWithEncodingModern(
                _studioWindow.NativeWindow, _filterManagerProvider.DefaultFilterManager,
                StringResources.OpenDocument_Title, true, out encoding);
            // A null list ends the command without opening anything.
            if (fileNames == null)
                return;

            foreach (string filename in fileNames)
            {
                // One encoding applies to every file picked in this dialog session.
                if (encoding != null && encoding.IsValid)
                    _documentFromPathOpener.Open(filename, encoding);
                else
                    _documentFromPathOpener.Open(filename);
            }
        }
    }
}
