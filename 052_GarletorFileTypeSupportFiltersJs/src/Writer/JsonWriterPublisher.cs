/*
 * Sends writer events to injected consumers. Each paragraph unit goes to every paragraph-unit
 * consumer, and each translated token goes to every sub-content consumer, in the order of the
 * supplied sequences. The sequences are stored as given, so each publish call enumerates them
 * again.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Json.Writer
{
    internal class JsonWriterPublisher : IJsonWriterPublisher
    {
        private readonly IEnumerable<IParagraphUnitConsumer> _paragraphUnitConsumers;
        private readonly IEnumerable<ISubContentValueConsumer> _subContentConsumers;

        public JsonWriterPublisher(IEnumerable<IParagraphUnitConsumer> consumers, IEnumerable<ISubContentValueConsumer> subContentConsumers)
        {
            _paragraphUnitConsumers = consumers;
            _subContentConsumers = subContentConsumers;
        }

        public void PublishParagraphUnit(IParagraphUnit paragraphUnit)
        {
            foreach (var p in _paragraphUnitConsumers)
            {
                p.Consume(paragraphUnit);               
            }     
        }

        public void PublishSubContent(TranslatedJsonToken translatedJsonToken)
        {
            foreach (var p in _subContentConsumers)
            {
                p.Consume(translatedJsonToken);                
            }
        }
    }
}
