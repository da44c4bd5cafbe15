/*
 * Trims the source and target text of a new term, then publishes two events through the event
 * aggregator. The first event shows the terminology view part, and the second asks the termbase
 * window to add the term.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Editor.Events;
using Garletor.TranslationStudio.Editor.Terminology.Events;
using Garletor.ProjectApi.Translation.Api;

namespace Garletor.TranslationStudio.Editor.Terminology
{
    public class AddNewTermEventPublisher : IAddNewTermEventPublisher
    {
        private readonly IEventAggregator _eventAggregator;

        public AddNewTermEventPublisher(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void PublishAddNewTermEvents(string sourceText, string targetText, bool quickAdd, ITermbaseProvider termbaseProvider)
        {
            // Empty source text throws ArgumentNullException just as null does. Null or empty
            // target text is passed on unchanged, and only non-empty target text is trimmed.
            if (string.IsNullOrEmpty(sourceText))
            {
                throw new ArgumentNullException("sourceText");
            }

            sourceText = sourceText.Trim();
            if (!string.IsNullOrEmpty(targetText))
            {
                targetText = targetText.Trim();
            }

            _eventAggregator.Publish(new EditorShowViewPartEvent("Editor.MultiTermViewPart"));
            _eventAggregator.Publish(new TermbaseWindowAddTermEvent(quickAdd, sourceText, targetText,termbaseProvider));
        }
    }
}
