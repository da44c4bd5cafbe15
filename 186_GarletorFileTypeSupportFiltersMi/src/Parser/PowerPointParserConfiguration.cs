/*
 * Registers the top-level PowerPoint parsing routes on a dispatcher, resolving each one from the
 * container passed to the constructor. Routes are added in the order listed: scope and dispatch
 * setup first, then section and slide pre-processing with layout identification, then slide, note
 * and comment processing, and section post-processing last.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser
{
    /// <summary>
    /// The container must be able to resolve every route type named in Configure, or configuration
    /// fails part-way through with some routes already registered.
    /// </summary>
    internal class PowerPointParserConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public PowerPointParserConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<Core.Routes.DispatchRoute>());

            // The section pre-process route here and the section post-process route registered
            // last bracket all of the slide-level routes in registration order.
            dispatcher.RegisterRoute(_container.Resolve<SectionStructureInfoPreProcessRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ProcessSectionRoute>());

            dispatcher.RegisterRoute(_container.Resolve<SlideStructureInfoPreProcessRoute>());
            dispatcher.RegisterRoute(_container.Resolve<IdentifySlideLayoutRoute>());

            dispatcher.RegisterRoute(_container.Resolve<ProcessSlideRoute>());
            dispatcher.RegisterRoute(_container.Resolve<SlideStructureInfoPostProcessRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ProcessNoteRoute>());
            dispatcher.RegisterRoute(_container.Resolve<Comments.ProcessCommentListRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ModernComments.ProcessModernCommentsRoute>());

            // Kept last so it follows every slide, note and comment route registered above.
            dispatcher.RegisterRoute(_container.Resolve<SectionStructureInfoPostProcessRoute>());
        }
    }
}
