/*
 * Binds Ctrl+C to an action that only publishes a copy-selected-AI-translation event when
 * executed; the aggregator's subscribers do the actual copying.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Editor.AIAssistant.Events;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Actions
{
    [Shortcut(Keys.Control | Keys.C)]
    internal class CopyAITranslationAction : AbstractAction
    {
        private readonly IEventAggregator _eventAggregator;
        public CopyAITranslationAction(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public override void Execute()
        {
            // Each execution publishes a fresh event object that carries no data.
            _eventAggregator.Publish(new CopySelectedAITranslationEvent());
        }
    }
}
