/*
 * Command-bar action whose only job is to publish a new ShowSmartHelpEvent on the injected event
 * aggregator. The view part that subscribes to that event then brings the panel forward.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp
{
    public class SmartHelpAction : AbstractAction
    {
        private readonly IEventAggregator _eventAggregator;
   
        public SmartHelpAction(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        /// <inheritdoc />
        public override void Execute()
        {
            _eventAggregator.Publish(new ShowSmartHelpEvent());
        }
    }
}
