/*
 * Emits every paragraph of a hidden conditional block into the output. The shared
 * SkipConditionalMarkers flag is raised first. Each paragraph is then published through the
 * dispatcher under its own hidden-conditional-text context, and the flag is cleared once the loop
 * ends.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine.Markers
{
    internal class OutputHiddenConditionalContentRoute : FilterRoute<ConditionalParas>
    {
        private readonly IDispatcher _dispatcher;
        private readonly ConditionalProcessingContext _conditionalProcessingContext;
        private readonly FilterProcessingContext _processingContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ContextInfoManager _contextInfoManager;

        public OutputHiddenConditionalContentRoute(IDispatcher dispatcher, ConditionalProcessingContext conditionalProcessingContext, FilterProcessingContext processingContext, GarletorFrameworkService garletorFrameworkService,
                                            ContextInfoManager contextInfoManager)
        {
            _dispatcher = dispatcher;
            _conditionalProcessingContext = conditionalProcessingContext;
            _processingContext = processingContext;
            _garletorFrameworkService = garletorFrameworkService;
            _contextInfoManager = contextInfoManager;
        }

        /// <summary>
        /// Accepts every ConditionalParas message, so this route handles whatever reaches it.
        /// </summary>
        protected override bool CanHandle(ConditionalParas message)
        {
            return true;
        }

        protected override void Handle(ConditionalParas message)
        {
            // Set before the loop and cleared after it, so the flag stays true while any paragraph
            // of the block is being dispatched; an empty Paras list still sets and clears it.
            _conditionalProcessingContext.SkipConditionalMarkers = true;

            foreach (var para in message.Paras)
            {
                // A new context object is created for each paragraph rather than shared across the
                // block.
                var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(
                                            FilterConstants.CustomContextInfos.HiddenConditionalText);

                // The push here and the pop after Publish bracket each paragraph, so the context
                // stack returns to its prior depth before the next paragraph.
                _contextInfoManager.PushContextAndStructureInfo(contextInfo);
                _dispatcher.Publish(para);
                _processingContext.PopContextInfo();
            }

            _conditionalProcessingContext.SkipConditionalMarkers = false;
        }
    }
}
