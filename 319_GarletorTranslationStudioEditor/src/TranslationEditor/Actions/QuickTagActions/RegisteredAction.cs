/*
 * Binds the registered-sign quick tag to Ctrl+Alt+T and stores the ® character as its plain-text
 * form. The quick tag handling is inherited from AbstractQuickTagAction.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    [Shortcut(Keys.Control | Keys.Alt | Keys.T)]
    class RegisteredAction : AbstractQuickTagAction
    {
        public RegisteredAction(IActiveSegmentCondition activeSegmentCondition, IActiveQuickTagsHandler activeQuickTagsHandler)
            : base(activeSegmentCondition, activeQuickTagsHandler, QuickTagDefaultId.Registered, 0)
        {
            // The registered sign is kept as a one-character string in the inherited
            // TextEquivalent.
            TextEquivalent = '®'.ToString();
        }
    }
}
