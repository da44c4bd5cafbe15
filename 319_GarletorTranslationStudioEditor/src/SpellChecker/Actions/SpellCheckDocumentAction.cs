/*
 * Runs a spell check over the active document as a command. The active view condition decides when
 * the command is enabled. Execute takes the side-by-side view's document, then either reports that
 * there is no checker or no error, or shows the spell check dialog owned by the studio window.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.SpellChecker.Actions
{
    /// <summary>
    /// Spell checks the active document's target segments in the spell check dialog; without a spell checker for the
    /// target language, or with no misspelt word, the user is told so instead.
    /// </summary>
    internal class SpellCheckDocumentAction : AbstractAction
    {
        private readonly IActiveDocumentViewCondition _condition;
        private readonly IStudioWindow _studioWindow;
        private readonly IMessageService _messageService;
        private readonly ILoggerFactory _loggerFactory;

        public SpellCheckDocumentAction(IActiveDocumentViewCondition condition, IStudioWindow studioWindow, IMessageService messageService, ILoggerFactory loggerFactory)
        {
            _condition = condition;
            _studioWindow = studioWindow;
            _messageService = messageService;
            _loggerFactory = loggerFactory;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The condition is handed to the base action here, unlike the close actions, which
            // copy the condition's value themselves on each change.
            EnabledCondition = _condition;
        }

        public override void Execute()
        {
            // Any other view type gives null here, and the command then does nothing.
            var view = _condition.ActiveView as SideBySideDocumentEditingView;
            var document = view?.DocumentImpl;
            if (document == null)
            {
                return;
            }
            if (!document.IsSpellCheckerAvailable)
            {
                _messageService.ShowInformation(StringResources.SpellCheckDocumentAction_LanguageNotSupported);
                return;
            }
            using (var dialog = new SpellCheckerDialog(document, view, _loggerFactory))
            {
                // CurrentError is read right after construction, so the constructor's own search
                // decides whether the dialog appears at all. The using block disposes the dialog
                // on both paths.
                if (dialog.CurrentError == null)
                {
                    _messageService.ShowInformation(StringResources.SpellCheckDocumentAction_CompletedNoErrorsFound);
                    return;
                }
                dialog.ShowDialog(_studioWindow.DefaultOwnerWindow);
            }
        }
    }
}
