/*
 * Six consumers of placeholder-tag messages rebuild XLIFF inline elements and add them to
 * whichever container the unit builder currently targets. Each consumer claims a message only when
 * the tag's "XliffElement" metadata names its element kind. Code points are parsed from hex
 * display text, while marked-span markers, spanning codes and standalone codes are built by the
 * element builder from the tag properties. After insertion, marked-span starts get their translate
 * attribute updated, and both spanning-code ends and starts get directionality updated.
 */
using System.Globalization;
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer
{
    internal class PlaceholderCodePointConsumer : Consumer<AbstractMarkupDataMessage<IPlaceholderTag>>
    {
        private readonly IUnitBuilderContext _unitBuilderContext;

        public PlaceholderCodePointConsumer(IUnitBuilderContext unitBuilderContext)
        {
            _unitBuilderContext = unitBuilderContext;
        }

        /// <summary>
        /// Selection is an exact, case-sensitive string comparison on the "XliffElement" metadata,
        /// so missing metadata or any other value returns false. Each of the other five consumers
        /// here uses the same test with its own value.
        /// </summary>
        protected override bool CanConsume(AbstractMarkupDataMessage<IPlaceholderTag> message) 
            => message.Element.TagProperties.GetMetaData("XliffElement") == "CodePoint";

        protected override void Consume(AbstractMarkupDataMessage<IPlaceholderTag> message)
        {
            // The element is cast to the concrete PlaceholderTag before its display text is read.
            var placeholder = message.Element as PlaceholderTag;

            // ReSharper disable once PossibleNullReferenceException
            CreateCodePoint(placeholder);
        }

        /// <summary>
        /// The display text is parsed as plain hexadecimal with no "0x" prefix, so "1F" gives 31
        /// and "00E9" gives 233. Text that is not hexadecimal throws FormatException. The resulting
        /// CodePoint goes into the unit builder's current container with no attribute update.
        /// </summary>
        private void CreateCodePoint(IPlaceholderTag placeholder)
        {
            // placeholder.Properties.DisplayText should contain valid hex value representing the code unit for the CodePoint
            int codeUnit = int.Parse(placeholder.Properties.DisplayText, NumberStyles.HexNumber);

            var codePoint = new CodePoint(codeUnit);

            _unitBuilderContext.AddToContainer(codePoint);
        }
    }

    /// <summary>
    /// Handles placeholders marked "MarkedSpanEnd" by adding a marked-span end built from the tag
    /// properties; unlike the start, no translate update follows.
    /// </summary>
    internal class PlaceholderMarkedSpanEndConsumer : Consumer<AbstractMarkupDataMessage<IPlaceholderTag>>
    {
        private readonly IUnitBuilderContext _unitBuilderContext;
        private readonly IXliffElementBuilder _xliffElementBuilder;

        public PlaceholderMarkedSpanEndConsumer(IUnitBuilderContext unitBuilderContext, IXliffElementBuilder xliffElementBuilder)
        {
            _unitBuilderContext = unitBuilderContext;
            _xliffElementBuilder = xliffElementBuilder;
        }

        protected override bool CanConsume(AbstractMarkupDataMessage<IPlaceholderTag> message)
            => message.Element.TagProperties.GetMetaData("XliffElement") == "MarkedSpanEnd";

        protected override void Consume(AbstractMarkupDataMessage<IPlaceholderTag> message)
        {
            var placeholder = message.Element;
            // The second builder argument is always false for marked-span ends built here,
            // matching the spanning-code end consumer below.
            var markedSpanEnd = _xliffElementBuilder.BuildMarkedSpanEnd(placeholder.TagProperties, false);

            _unitBuilderContext.AddToContainer(markedSpanEnd);
        }
    }

    /// <summary>
    /// Handles "MarkedSpanStart" placeholders; this is the only consumer in the group that updates
    /// the inherited translate attribute.
    /// </summary>
    internal class PlaceholderMarkedSpanStartConsumer : Consumer<AbstractMarkupDataMessage<IPlaceholderTag>>
    {
        private readonly IXliffElementBuilder _xliffElementBuilder;

        private readonly IUnitBuilderContext _unitBuilderContext;
        private readonly IInheritedXliffAttributesService _inheritedXliffAttributesService;

        public PlaceholderMarkedSpanStartConsumer(IXliffElementBuilder xliffElementBuilder,
            IUnitBuilderContext unitBuilderContext,
            IInheritedXliffAttributesService inheritedXliffAttributesService)
        {
            _xliffElementBuilder = xliffElementBuilder;
            _unitBuilderContext = unitBuilderContext;
            _inheritedXliffAttributesService = inheritedXliffAttributesService;
        }

        protected override bool CanConsume(AbstractMarkupDataMessage<IPlaceholderTag> message) =>
            message.Element.TagProperties.GetMetaData("XliffElement") == "MarkedSpanStart";

        protected override void Consume(AbstractMarkupDataMessage<IPlaceholderTag> message)
        {
            var placeholder = message.Element;
            
            // The start is added to the current container before its translate attribute is
            // updated from the same tag properties it was built from.
            var markedSpanStart = _xliffElementBuilder.BuildMarkedSpanStart(placeholder.TagProperties);

            _unitBuilderContext.AddToContainer(markedSpanStart);

            _inheritedXliffAttributesService.UpdateTranslateAttribute(markedSpanStart, placeholder.TagProperties);
        }
    }

    /// <summary>
    /// Handles "SpanningCodeEnd" placeholders; it differs from the start consumer only in the
    /// builder method and the false argument that method receives.
    /// </summary>
    internal class PlaceholderSpanningCodeEndConsumer : Consumer<AbstractMarkupDataMessage<IPlaceholderTag>>
    {
        private readonly IXliffElementBuilder _xliffElementBuilder;

        private readonly IUnitBuilderContext _unitBuilderContext;
        private readonly IInheritedXliffAttributesService _inheritedXliffAttributesService;

        public PlaceholderSpanningCodeEndConsumer(IXliffElementBuilder xliffElementBuilder,
            IUnitBuilderContext unitBuilderContext,
            IInheritedXliffAttributesService inheritedXliffAttributesService)
        {
            _xliffElementBuilder = xliffElementBuilder;
            _unitBuilderContext = unitBuilderContext;
            _inheritedXliffAttributesService = inheritedXliffAttributesService;
        }

        protected override bool CanConsume(AbstractMarkupDataMessage<IPlaceholderTag> message)  =>
        message.Element.TagProperties.GetMetaData("XliffElement") == "SpanningCodeEnd";

        protected override void Consume(AbstractMarkupDataMessage<IPlaceholderTag> message)
        {
            var placeholder = message.Element;
            var tagProperties = placeholder.TagProperties;

            var spanningCodeEnd = _xliffElementBuilder.BuildSpanningCodeEnd(tagProperties, false);

            _unitBuilderContext.AddToContainer(spanningCodeEnd);

            // Directionality is updated after the end has been added, using the same tag
            // properties it was built from, just as the start consumer does.
            _inheritedXliffAttributesService.UpdateDirectionalityAttribute(spanningCodeEnd, tagProperties);
        }
    }

    /// <summary>
    /// Handles "SpanningCodeStart" placeholders; it adds the start first and then updates its
    /// directionality from the tag properties.
    /// </summary>
    internal class PlaceholderSpanningCodeStartConsumer : Consumer<AbstractMarkupDataMessage<IPlaceholderTag>>
    {
        private readonly IXliffElementBuilder _xliffElementBuilder;

        private readonly IUnitBuilderContext _unitBuilderContext;
        private readonly IInheritedXliffAttributesService _inheritedXliffAttributesService;

        public PlaceholderSpanningCodeStartConsumer(IXliffElementBuilder xliffElementBuilder,
            IUnitBuilderContext unitBuilderContext,
            IInheritedXliffAttributesService inheritedXliffAttributesService)
        {
            _xliffElementBuilder = xliffElementBuilder;
            _unitBuilderContext = unitBuilderContext;
            _inheritedXliffAttributesService = inheritedXliffAttributesService;
        }

        protected override bool CanConsume(AbstractMarkupDataMessage<IPlaceholderTag> message)  =>
            message.Element.TagProperties.GetMetaData("XliffElement") == "SpanningCodeStart";

        protected override void Consume(AbstractMarkupDataMessage<IPlaceholderTag> message)
        {
            var placeholder = message.Element;
            var tagProperties = placeholder.TagProperties;

            var spanningCodeStart = _xliffElementBuilder.BuildSpanningCodeStart(tagProperties);

            _unitBuilderContext.AddToContainer(spanningCodeStart);

            _inheritedXliffAttributesService.UpdateDirectionalityAttribute(spanningCodeStart, tagProperties);
        }
    }

    /// <summary>
    /// Handles "StandaloneCode" placeholders; unlike spanning codes, the built code is added with
    /// no inherited-attribute update.
    /// </summary>
    internal class PlaceholderStandaloneCodeConsumer : Consumer<AbstractMarkupDataMessage<IPlaceholderTag>>
    {
        private readonly IUnitBuilderContext _unitBuilderContext;
        private readonly IXliffElementBuilder _xliffElementBuilder;

        public PlaceholderStandaloneCodeConsumer(IUnitBuilderContext unitBuilderContext,
            IXliffElementBuilder xliffElementBuilder)
        {
            _unitBuilderContext = unitBuilderContext;
            _xliffElementBuilder = xliffElementBuilder;
        }

        protected override bool CanConsume(AbstractMarkupDataMessage<IPlaceholderTag> message) =>
            message.Element.TagProperties.GetMetaData("XliffElement") == "StandaloneCode";

        protected override void Consume(AbstractMarkupDataMessage<IPlaceholderTag> message)
        {
            var placeholder = message.Element;
            var tagProperties = placeholder.TagProperties;

            var standaloneCode = _xliffElementBuilder.BuildStandaloneCode(tagProperties);

            _unitBuilderContext.AddToContainer(standaloneCode);
        }
    }
}
