/*
 * Trademark quick-tag command built on AbstractQuickTagAction with the trademark element id.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    [Shortcut(Keys.MButton |
              Keys.ShiftKey |
              Keys.Space |
              Keys.Control |
              Keys.Alt)]
    class TrademarkAction : AbstractQuickTagAction
    {
        public TrademarkAction(IActiveSegmentCondition activeSegmentCondition, IActiveQuickTagsHandler activeQuickTagsHandler) :

            base(
                activeSegmentCondition,
                activeQuickTagsHandler,
                QuickTagDefaultId.TrademarkElementName)
        {
            // Unlike the superscript and underline actions shown, this one also sets
            // TextEquivalent, here to the trademark sign as a one-character string.
            TextEquivalent = '™'.ToString();
        }
    }
}
