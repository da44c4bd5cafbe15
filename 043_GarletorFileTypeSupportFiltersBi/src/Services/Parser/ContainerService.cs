/*
 * Collapses the stack of open formatting containers, held in the shared processing context, into
 * one nested container. CreateContainerWithFormatting builds containers that share this service's
 * framework, font-mapping and object-model services. CloseFormattingContainersFromPosition nests
 * each container above a given stack index into the one below it, removes that index and
 * everything above it from the stack, and returns the bottom container if it holds anything.
 * CloseFormattingContainerAndAddToParent appends that result to the current markup container.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser
{
    using System;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing;
    using Garletor.FileTypeSupport.Framework.BilingualApi;

    internal class ContainerService
    {
        private readonly FilterProcessingContext _processingContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FontMappingService _fontMappingService;
        private readonly MifObjectModelContext _mifObjectModelContext;

        public ContainerService(FilterProcessingContext mifParserContext, GarletorFrameworkService garletorFrameworkService, FontMappingService fontMappingService, MifObjectModelContext mifObjectModelContext)
        {
            _processingContext = mifParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _fontMappingService = fontMappingService;
            _mifObjectModelContext = mifObjectModelContext;
        }

        public ContainerWithFormatting CreateContainerWithFormatting()
        {
            return new ContainerWithFormatting(_garletorFrameworkService, _fontMappingService, _mifObjectModelContext);
        }

        public void CloseFormattingContainerAndAddToParent(int position)
        {
            var result = CloseFormattingContainersFromPosition(position);

            // A null result means every closed level was empty, so nothing is added to the parent.
            if (result != null)
            {
                _processingContext.CurrentMarkupContainer.Add(result);
            }
        }

        public IAbstractMarkupData CloseFormattingContainersFromPosition(int position)
        {
            var count = _processingContext.OpenFormattingContainers.Count;

            // The position must index an existing stack entry; a position at or past the count
            // throws.
            if (count <= position)
            {
                throw new ArgumentException(nameof(position));
            }

            // The walk runs from the top down, so each container already holds its nested children
            // when it is counted and added below. For example, with count 4 and position 1, index
            // 3 goes into 2, then 2 goes into 1. Empty levels are skipped and leave no trace.
            for (int i = count - 1; i >= position + 1; --i)
            {
                var currentContainer = _processingContext.OpenFormattingContainers[i];
                var previousContainer = _processingContext.OpenFormattingContainers[i - 1];

                if (currentContainer.Count > 0)
                {
                    previousContainer.Add(currentContainer);
                }
            }

            var container = _processingContext.OpenFormattingContainers[position];
            // This removes count - position entries, so with count 4 and position 1, three entries
            // go and only index 0 remains open.
            _processingContext.OpenFormattingContainers.RemoveRange(position, count - position);

            if (container.Count > 0)
            {
                return container;
            }

            return null;
        }
    }
}
