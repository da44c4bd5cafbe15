/*
 * Closes the work for one XLIFF unit once it has been traversed, undoing the state that
 * UnitConsumer set up at the start. It outputs the paragraph unit that has been built, leaves the
 * unit's context-information scope and clears the whitespace-preservation flag. For a unit with a
 * non-empty name, it also moves the structure information back to its parent.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
    using System;

    using Localization.Xliff.OM.Core;

    using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
    using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
    using Garletor.FileTypeSupport.Filters.Xliff2.Services;
    using Garletor.FileTypeSupport.Filters.Xliff2.Services.ContextProperties;

    internal class UnitTraversedConsumer : Consumer<XliffElementTraversedMessage<Unit>>
    {
        private readonly IParagraphUnitOutputService _paragraphUnitOutputService;

        private readonly IContextInformationService _contextInformationService;
        private readonly IStructureInfoContext _structureInfoContext;

        private readonly IWhitespaceNormalizationContext _normalizationContext;

        public UnitTraversedConsumer(
            IStructureInfoContext structureInfoContext,
            IParagraphUnitOutputService paragraphUnitOutputService,
            IContextInformationService contextInformationService,
            IWhitespaceNormalizationContext normalizationContext)
            : base()
        {
            _structureInfoContext = structureInfoContext;

            _paragraphUnitOutputService = paragraphUnitOutputService;

            _contextInformationService = contextInformationService;
            _normalizationContext = normalizationContext;
        }

        /// <summary>
        /// Runs for the message sent after a unit has been traversed. The paragraph unit is output
        /// before the context is left.
        /// </summary>
        protected override void Consume(XliffElementTraversedMessage<Unit> message)
        {
            _paragraphUnitOutputService.OutputCurrentParagraphUnit();

            _contextInformationService.LeaveCurrentContext();

            // Sets the flag back to false so that a unit's xml:space="preserve" setting does not
            // carry over into the next unit.
            _normalizationContext.XmlSpacePreserveExistsInTransUnitElement = false;

            var unit = message.XliffElement;
            // RevertToParent runs only for a unit with a non-empty name, so an unnamed unit leaves
            // the structure information unchanged here.
            if (!String.IsNullOrEmpty(unit.Name))
            {
                _structureInfoContext.RevertToParent();
            }
        }
    }
}
