/*
 * Opens the customer experience feedback options dialog modally and disposes of it once ShowDialog
 * returns.
 */
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Common.CustomerExperienceFeedback
{
    class CustomerExperienceFeedbackOptionsAction: AbstractAction
    {
        public override void Execute()
        {
            using (var dialog = new CustomerExperienceFeedbackOptionsDialog())
            {
                dialog.ShowDialog();
            }
        }
    }
}
