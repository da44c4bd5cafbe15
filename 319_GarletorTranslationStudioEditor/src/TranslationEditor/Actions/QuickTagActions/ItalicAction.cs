/*
 * Binds the Ctrl_I default quick tag to Ctrl+I. Unlike the character actions in this folder, it
 * sets no TextEquivalent, so whatever AbstractQuickTagAction provides is kept.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    [Shortcut(Keys.Control | Keys.I)]
    class ItalicAction : AbstractQuickTagAction
    {
        public ItalicAction(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler)
            : base(condition, handler, QuickTagDefaultId.Ctrl_I, 0)
        {
        }
    }
}
