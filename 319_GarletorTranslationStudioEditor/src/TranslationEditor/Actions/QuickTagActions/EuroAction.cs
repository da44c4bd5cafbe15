/*
 * Binds the euro sign quick tag to Ctrl+Alt+4 and gives it the euro character as its plain-text
 * form. The tag handling itself is inherited from AbstractQuickTagAction.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    [Shortcut(Keys.Alt | Keys.Control | Keys.D4)]
    class EuroAction : AbstractQuickTagAction
    {
        public EuroAction(IActiveSegmentCondition activeSegmentCondition, IActiveQuickTagsHandler activeQuickTagsHandler)
            : base(activeSegmentCondition, activeQuickTagsHandler, QuickTagDefaultId.Euro, 0)
        {
            // The euro sign is stored as a one-character string in the inherited TextEquivalent.
            TextEquivalent = '€'.ToString();
        }
    }
}
