/*
 * Handles the start of each XLIFF unit while parsing and sets up the shared contexts that the
 * later consumers for that unit read. Consume starts a new paragraph unit with the unit's id and
 * lock state, starts the notes-reference context, records whether the unit preserves whitespace
 * and sets source and target text direction. It then sets up the unit's select-navigable state and
 * enters a context-information scope for the unit. UnitTraversedConsumer undoes the per-unit state
 * once the unit has been traversed.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
    using Localization.Xliff.OM;
    using Localization.Xliff.OM.Core;

    using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
    using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
    using Garletor.FileTypeSupport.Filters.Xliff2.Services;
    using Garletor.FileTypeSupport.Filters.Xliff2.Services.ContextProperties;

    /// <summary>
    /// Consumes the start message for a unit; every dependency arrives through the constructor, and
    /// the consumer keeps no state of its own.
    /// </summary>
    internal class UnitConsumer : Consumer<XliffElementMessage<Unit>>
    {
        private readonly ISelectNavigableContext _selectNavigableContext;
        private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly INotesReferencesContext _notesReferencesContext;

        private readonly IGarletorFrameworkService _garletorFrameworkService;

        private readonly IContextInformationService _contextInformationService;
        private readonly IParagraphTextDirectionService _paragraphTextDirectionService;

        private readonly IWhitespaceNormalizationContext _normalizationContext;

        public UnitConsumer(
            IParagraphUnitBuilderContext paragraphUnitBuilderContext,
            ISelectNavigableContext selectNavigableContext,
            INotesReferencesContext notesReferencesContext,
            IGarletorFrameworkService garletorFrameworkService,
            IContextInformationService contextInformationService,
            IParagraphTextDirectionService paragraphTextDirectionService,
            IWhitespaceNormalizationContext normalizationContext)
            : base()
        {
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _selectNavigableContext = selectNavigableContext;
            _notesReferencesContext = notesReferencesContext;

            _garletorFrameworkService = garletorFrameworkService;

            _contextInformationService = contextInformationService;
            _paragraphTextDirectionService = paragraphTextDirectionService;

            _normalizationContext = normalizationContext;
        }

        protected override void Consume(
            XliffElementMessage<Unit> message)
        {
            var unit = message.XliffElement;

            // Resets the can-resegment properties before the new paragraph unit is prepared, so
            // that flags from the previous unit do not carry over into this one.
            _paragraphUnitBuilderContext.InitializeCanResegmentProperties();
            PrepareParagraphUnitAndAddMetaData(unit);

            // Initialize runs once at the start of every unit; UnitNoteConsumer later asks this
            // context whether a note is referenced.
            _notesReferencesContext.Initialize();

            // Is true only when the unit's xml:space is Preserve; UnitTraversedConsumer sets it
            // back to false when the unit ends.
            _normalizationContext.XmlSpacePreserveExistsInTransUnitElement = unit.Space == Preservation.Preserve;

            SetTextDirectionality(unit);
            InitializeTranslationContainerContext(unit);

            EnterUnitContext(unit.Name);
        }

        private void PrepareParagraphUnitAndAddMetaData(
            Unit unit)
        {
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit();

            _paragraphUnitBuilderContext.PrepareParagraphUnit(paragraphUnit);

            // Stores the unit's Id under the "UnitId" metadata key of the paragraph unit that was
            // prepared just above.
            _paragraphUnitBuilderContext.AddMetadata("UnitId", unit.Id);
            // A unit whose translate value is false is marked as locked.
            _paragraphUnitBuilderContext.IsUnitLocked = !unit.Translate;
        }

        private void SetTextDirectionality(
            Unit unit)
        {
            _paragraphUnitBuilderContext.SourceTextDirection = _paragraphTextDirectionService.DetermineSourceTextDirection(unit);
            _paragraphUnitBuilderContext.TargetTextDirection = _paragraphTextDirectionService.DetermineTargetTextDirection(unit);
        }

        private void InitializeTranslationContainerContext(
            TranslationContainer translationContainer)
        {
            _selectNavigableContext.InitializeUnitSelectNavigable(translationContainer);
        }

        /// <summary>
        /// A null or empty name selects the overload without a name; UnitTraversedConsumer calls
        /// LeaveCurrentContext in both cases.
        /// </summary>
        private void EnterUnitContext(
            string unitName)
        {
            if (string.IsNullOrEmpty(unitName))
            {
                _contextInformationService.EnterUnitContext();
            }
            else
            {
                _contextInformationService.EnterUnitContext(unitName);
            }
        }
    }
}
