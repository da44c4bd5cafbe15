using System.Drawing.Printing;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Shows the print preview of the active document's segment pairs (<see cref="TranslatableDocumentPrintDocument"/>),
    /// from which it can be printed; with no printer installed the user is told so instead, as the preview lays out its
    /// pages on the printer's paper.
    /// </summary>
    internal class PrintPreviewAction : AbstractAction
    {
        private readonly IActiveDocumentViewCondition _condition;
        private readonly IStudioWindow _studioWindow;
        private readonly IMessageService _messageService;

        public PrintPreviewAction(IActiveDocumentViewCondition condition, IStudioWindow studioWindow, IMessageService messageService)
        {
            _condition = condition;
            _studioWindow = studioWindow;
            _messageService = messageService;
        }

        protected override void OnInit()
        {
            base.OnInit();
            EnabledCondition = _condition;
        }

        public override void Execute()
        {
            var document = (_condition.ActiveView as SideBySideDocumentEditingView)?.DocumentImpl;
            if (document == null)
            {
                return;
            }
            using (var print = new TranslatableDocumentPrintDocument(document))
            {
                if (!print.PrinterSettings.IsValid)
                {
                    _messageService.ShowError(new InvalidPrinterException(print.PrinterSettings).Message, StringResources.PrintPreviewAction_Name);
                    return;
                }
                using (var preview = new PrintPreviewDialog { Document = print, Text = StringResources.PrintPreviewAction_Name })
                {
                    preview.ShowDialog(_studioWindow.DefaultOwnerWindow);
                }
            }
        }
    }
}
