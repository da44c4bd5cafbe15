/*
 * Sends the traversal of a resource string's text into a given markup container instead of the
 * current one. Content processing pushes the container on the shared paragraph-unit builder
 * context, traverses the text, then pops it. Locked processing pushes a new locked-content
 * container first and runs content processing inside it, so the tag pair ends up nested in the
 * locked content.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    using Localization.Xliff.OM.Core;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Contexts.Parser;
    using Parser;

    internal class XliffContainerProcessorService : IXliffContainerProcessorService
    {
        private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IXliffTraverser _xliffTraverser;

        public XliffContainerProcessorService(IParagraphUnitBuilderContext paragraphUnitBuilderContext, IGarletorFrameworkService garletorFrameworkService, IXliffTraverser xliffTraverser)
        {
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _garletorFrameworkService = garletorFrameworkService;
            _xliffTraverser = xliffTraverser;
        }

        public void ProcessContentContainer(IAbstractMarkupDataContainer abstractMarkupDataContainer, IResourceStringContentContainer resourceStringContentContainer)
        {
            // The switch must come before the traversal so that traversed content is added here,
            // and each switch is paired with the restore below.
            _paragraphUnitBuilderContext.AddAndSwitchCurrentContainer(abstractMarkupDataContainer);
            _xliffTraverser.TraverseContainer(resourceStringContentContainer.Text);
            _paragraphUnitBuilderContext.RestorePreviousContainer();
        }

        public void ProcessLockedContainer(IAbstractMarkupDataContainer tagPair, IResourceStringContentContainer resourceStringContentContainer)
        {
            // Set for the whole traversal and put back to its previous value only after both
            // restores, so nested locked calls leave the outer flag set.
            bool wasInLockedContent = _paragraphUnitBuilderContext.IsInLockedContent;
            _paragraphUnitBuilderContext.IsInLockedContent = true;
            ILockedContent lockedContent = _garletorFrameworkService.CreateLockedContent();
            _paragraphUnitBuilderContext.AddAndSwitchToLockedContentContainer(lockedContent);
            // This pops only the tag pair, which leaves the locked content current until the next
            // restore pops it.
            ProcessContentContainer(tagPair, resourceStringContentContainer);
            _paragraphUnitBuilderContext.RestorePreviousContainer();
            _paragraphUnitBuilderContext.IsInLockedContent = wasInLockedContent;
        }
    }
}
