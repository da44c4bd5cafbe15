/*
 * Publishes each visited text as a MathTextFound message on the inherited dispatcher, replacing
 * the base text handling. A null text throws ArgumentNullException before anything is published.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class MathTextMarkupDataPublisher : MarkupDataEventsPublisherService
    {
        public MathTextMarkupDataPublisher(IDispatcher dispatcher)
            : base(dispatcher)
        {
        }

        /// <summary>
        /// The base VisitText is not called, so MathTextFound is the only message this visit sends.
        /// </summary>
        public override void VisitText(IText text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }
            Dispatcher.Publish(new MathTextFound(text));
        }
    }
}
