/*
 * Turns a Markdig emphasis span into a start/end tag pair that wraps the span's content. Consume
 * builds the tag pair and opens it as the current container in the shared paragraph unit context.
 * It then republishes the span on the message bus so the child inlines land inside the pair, and
 * finally closes the pair. Subclasses fill AcceptedDelimiters, StartTag, EndTag and TagName and
 * supply the formatting; these are read while the tag properties are built, so they must be set
 * before CreateTagPair reaches the base versions.
 */
using System;
using System.Globalization;
using System.Linq;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal abstract class EmphasisBaseConsumer : Consumer<Message<EmphasisInline>>
    {
        private readonly IMessageBus _messageBus;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        /// <summary>
        /// Holds the delimiter characters this consumer claims. A subclass must set it before any
        /// message arrives, because CanConsume calls Any on it and a null array makes Any throw
        /// ArgumentNullException.
        /// </summary>
        protected char[] AcceptedDelimiters { get; set; }

        protected string StartTag { get; set; }

        protected string  EndTag { get; set; }

        protected string TagName { get; set; }
        
        protected abstract IFormattingGroup CreateFormatting();

        protected EmphasisBaseConsumer(IMessageBus messageBus, ParagraphUnitContext paragraphUnitContext, IGarletorFrameworkService garletorFrameworkService)
        {
            _messageBus = messageBus;
            _paragraphUnitContext = paragraphUnitContext;
            _garletorFrameworkService = garletorFrameworkService;
        }
        
        protected override bool CanConsume(Message<EmphasisInline> message)
        {
            var delimiter = message.Element.DelimiterChar;
            return AcceptedDelimiters.Any(x => x.Equals(delimiter));
        }

        public override void Consume(Message<EmphasisInline> message)
        {
            var emphasisInline = message.Element;
            var tagPair = CreateTagPair(emphasisInline.DelimiterCount, emphasisInline.DelimiterChar);
            
            // The pair must be opened first, the span published, and only then the pair exited,
            // which keeps the span's children nested inside it. Exiting earlier would put the
            // children beside the pair, and skipping the exit would also nest later siblings
            // inside it.
            _paragraphUnitContext.AddAndSetAsCurrentContainer(tagPair);
            
            _messageBus.Publish((ContainerInline)emphasisInline);
            
            _paragraphUnitContext.ExitCurrentContainer();
        }
        
        protected virtual ITagPair CreateTagPair(int delimiterCount, char delimiter)
        {
            IStartTagProperties startTagProperties = CreateStartTagProperties(delimiterCount, delimiter);
            IEndTagProperties endTagProperties = CreateEndTagProperties();
            return _garletorFrameworkService.CreateTagPair(startTagProperties, endTagProperties);
        }

        protected virtual IStartTagProperties CreateStartTagProperties(int delimiterCount, char delimiter)
        {
            var startTagProperties = _garletorFrameworkService.CreateStartTagProperties(StartTag);

            startTagProperties.DisplayText = TagName;
            startTagProperties.SegmentationHint = SegmentationHint.Include;
            startTagProperties.CanHide = true;
            
            // Records the original delimiter character and count on the start tag, so the span's
            // source form travels with it. The count is written with the invariant culture.
            startTagProperties.SetMetaData("DelimiterChar", delimiter.ToString());
            startTagProperties.SetMetaData("IsEmphasisInline", bool.TrueString);
            startTagProperties.SetMetaData("DelimiterCount", delimiterCount.ToString(CultureInfo.InvariantCulture));

            startTagProperties.Formatting = CreateFormatting();
            
            return startTagProperties;
        }

        protected virtual IEndTagProperties CreateEndTagProperties()
        {
            var endTagProperties = _garletorFrameworkService.CreateEndTagProperties(EndTag);
            
            endTagProperties.DisplayText = TagName;
            endTagProperties.CanHide = true;
            
            return endTagProperties;
        }
    }
}
