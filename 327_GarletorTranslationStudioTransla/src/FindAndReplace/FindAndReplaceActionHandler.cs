/*
 * Provides one find-and-replace dialog for translation memory maintenance, which handler
 * subclasses reach through the Dialog property. The dialog and its form are held in static
 * members, so every handler instance reuses the same dialog until its form is disposed or Dispose
 * clears the references. When the dialog is built, it is filled with the source or target filter
 * text, depending on which side of the side-by-side editor has focus. It is then placed relative
 * to the studio main window, and its replace tab is turned off for a read-only maintenance
 * session.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Controls;
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.FindAndReplace;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.TranslationMemoryManager.FindAndReplace
{
    public abstract class FindAndReplaceActionHandler : AbstractRetargetableActionHandler
    {
        #region Fields

        private readonly IStudioWindow _studioWindow;
        #endregion

        #region Properties

        /// <summary>
        /// Static and assigned together with _dialog, so it is the concrete form of whichever
        /// dialog is currently shared by all handlers.
        /// </summary>
        public static FindAndReplaceDialog DialogForm { get; private set; }

        private static IFindAndReplaceDialog _dialog;

        protected AbstractFindAndReplaceProvider Provider { get; set; }
        protected ITranslationMemoryManagementService Service { get; set; }

        #endregion

        protected FindAndReplaceActionHandler(AbstractFindAndReplaceProvider provider, ITranslationMemoryManagementService service, IStudioWindow studioWindow)
        {
            Provider = provider;
            Service = service;
            _studioWindow = studioWindow;
        }

        public IFindAndReplaceDialog Dialog
        {
            get
            {
                // A dialog whose form has been disposed is not reused; the code below builds a new
                // one instead.
                if (_dialog != null && !((Form)_dialog).IsDisposed)
                    return _dialog;

                var editControl = Provider.GetActiveSideBySideEditorImpl();
                var searchText = GetFilterSearchText(editControl);

                DialogForm = new FindAndReplaceDialog(true, "FindAndReplaceTMPreferences", searchText, false, Provider);
                _dialog = DialogForm;
                var parentControl = Control.FromHandle(_studioWindow.NativeWindow.Handle);
                _dialog.SetInitialLocation(parentControl);
                // This read-only check runs only when a new dialog is built, so a reused dialog
                // keeps the replace-tab state it was given then.
                if (Service.ActiveMaintenanceSession != null && Service.ActiveMaintenanceSession.IsReadOnly)
                {
                    DialogForm.EnableReplaceTab(false);
                }

                return _dialog;
            }
        }

        /// <summary>
        /// Returns null when there is no editor, no session language direction, no focused control,
        /// or focus on neither pane; focus on the target pane returns FilterTargetText.
        /// </summary>
        string GetFilterSearchText(ISideBySideEditor editControl)
        {
            string result = null;

            if (editControl != null && Service.ActiveMaintenanceSession?.TmLanguageDirectionManagementObject != null)
            {
                var tmMgrLanguageDirection = Service.ActiveMaintenanceSession.TmLanguageDirectionManagementObject;

                if (editControl.FocusedControl != null)
                {
                    if (editControl.FocusedControl == editControl.Source)
                        result = tmMgrLanguageDirection.FilterSourceText;
                    else if (editControl.FocusedControl == editControl.Target)
                        result = tmMgrLanguageDirection.FilterTargetText;
                }
            }

            return result;
        }

        /// <summary>
        /// Clearing the static references as well means the next Dialog access creates a new dialog
        /// rather than returning the old one.
        /// </summary>
        public void Dispose()
        {
            Provider = null;
            Service = null;
            _dialog = null;
            DialogForm = null;
        }
    }
}
