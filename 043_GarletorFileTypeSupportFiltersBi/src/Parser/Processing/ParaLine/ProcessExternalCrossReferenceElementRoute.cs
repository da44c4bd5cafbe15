/*
 * Outputs the postponed content of an external cross reference that carries a structured element.
 * Handle works like the plain content route but pushes an extra element context. Before writing
 * the paragraph, it dispatches the element's attributes. Only attributes named in the string
 * attribute definitions for the element's tag are published.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine
{
    internal class ProcessExternalCrossReferenceElementRoute : FilterRoute<ExternalCrossReferenceWithElement>
    {
        private readonly ContextInfoManager _contextInfoManager;
        private readonly ExternalCrossReferenceContentProcessor _crossReferenceContentProcessor;
        private readonly MifObjectModelProcessingContext _mifObjectModelProcessingContext;
        private readonly IDispatcher _dispatcher;

        public ProcessExternalCrossReferenceElementRoute(
            ExternalCrossReferenceContentProcessor crossReferenceContentProcessor,
            ContextInfoManager contextInfoManager,
            MifObjectModelProcessingContext mifObjectModelProcessingContext,
            IDispatcher dispatcher)
        {
            _crossReferenceContentProcessor = crossReferenceContentProcessor;
            _contextInfoManager = contextInfoManager;
            _mifObjectModelProcessingContext = mifObjectModelProcessingContext;
            _dispatcher = dispatcher;
        }

        protected override bool CanHandle(ExternalCrossReferenceWithElement message)
        {
            return true;
        }

        /// <summary>
        /// Three contexts are pushed here, outermost first, and popped in reverse below, so the
        /// stack is balanced on return.
        /// </summary>
        protected override void Handle(ExternalCrossReferenceWithElement message)
        {
            _contextInfoManager.PushParagraphContextWhenNeeded(message.Content.Pgf);
            _contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.CrossReferenceContent);
            _contextInfoManager.PushContextAndStructureInfo("garletor:element");

            // Attributes are published before the paragraph is output, so their handling happens
            // inside the element context and ahead of the text.
            DispatchElementAttributes(message.Element);

            _crossReferenceContentProcessor.OutputParagraphWithCrossReferenceContent(message.Content);
            
            // Two context pops match the cross-reference-content and element pushes; the paragraph
            // context pop follows last.
            _contextInfoManager.PopContextAndStructureInfo();
            _contextInfoManager.PopContextAndStructureInfo();
            _contextInfoManager.PopParagraphContextWhenNeeded();
        }

        /// <summary>
        /// Publishes nothing when the element's tag has no definition; the paragraph is still
        /// output by Handle.
        /// </summary>
        private void DispatchElementAttributes(Element element)
        {
            // look up the element definition that matches the element tag
            if (!_mifObjectModelProcessingContext.ElementDefinitionsByTag.TryGetValue(element.ETag, out var elementDefinition))
                return;

            // dispatch the available attributes, those with matching definitions
            foreach (var attribute in element.Attributes)
            {
                // Attributes are filtered by name against the definition's string attributes. For
                // example, with definitions only for "Id", attributes "Id" and "Lang" publish just
                // "Id".
                if (elementDefinition.StringAttributeDefinitionsByName.ContainsKey(attribute.AttrName))
                    _dispatcher.Publish(attribute);
            }
        }
    }
}
