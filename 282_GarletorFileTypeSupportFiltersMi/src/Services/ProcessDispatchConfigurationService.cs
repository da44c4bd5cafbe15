/*
 * Chooses which dispatch configuration handles paragraph, text run and inserted run entities,
 * based on whether the parser is inside a table of contents field, and passes the entity type with
 * that configuration to ActiveDispatchRoutesService. The parser counts as inside the field when
 * ComplexFieldParserProcessingContext's last parsed field token equals "TOC". For paragraphs and
 * text runs, an end tag goes to whichever of the plain or table of contents configurations is
 * active, rather than the one the field state alone would pick. Inserted runs follow the field
 * state alone.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class ProcessDispatchConfigurationService
    {
        private readonly ComplexFieldParserProcessingContext _complexFieldParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatch;

        private readonly ParagraphDispatchConfiguration _paragraphDispatchConfiguration;
        private readonly ParagraphInsideTableOfContentDispatchConfiguration
            _paragraphInsideTableOfContentDispatchConfiguration;
        private readonly InsertedRunContentDispatchConfiguration _insRunContentDispatchConfiguration;
        private readonly InsertedRunContentInsideTableOfContentDispatchConfiguration
            _insRunContentInsideTableOfContentDispatchConfiguration;
		private readonly TextRunDispatchConfiguration _textRunDispatchConfiguration;
		private readonly TextRunInsideTableOfContentDispatchConfiguration
            _textRunInsideTableOfContentDispatchConfiguration;

        public ProcessDispatchConfigurationService(
            ComplexFieldParserProcessingContext complexFieldParserContext,
            ActiveDispatchRoutesService activeDispatch,
            ParagraphDispatchConfiguration paragraphDispatchConfiguration,
            ParagraphInsideTableOfContentDispatchConfiguration paragraphInsideTableOfContentDispatchConfiguration,
            InsertedRunContentDispatchConfiguration insRunContentDispatchConfiguration,
            InsertedRunContentInsideTableOfContentDispatchConfiguration insRunContentInsideTableOfContentDispatchConfiguration,
			TextRunDispatchConfiguration textRunDispatchConfiguration,
            TextRunInsideTableOfContentDispatchConfiguration textRunInsideTableOfContentDispatchConfiguration)
        {
            _complexFieldParserContext = complexFieldParserContext;
            _activeDispatch = activeDispatch;
            _paragraphDispatchConfiguration = paragraphDispatchConfiguration;
            _paragraphInsideTableOfContentDispatchConfiguration = paragraphInsideTableOfContentDispatchConfiguration;
            _insRunContentDispatchConfiguration = insRunContentDispatchConfiguration;
            _insRunContentInsideTableOfContentDispatchConfiguration = insRunContentInsideTableOfContentDispatchConfiguration;
	        _textRunDispatchConfiguration = textRunDispatchConfiguration;
            _textRunInsideTableOfContentDispatchConfiguration = textRunInsideTableOfContentDispatchConfiguration;
        }

        /// <summary>
        /// Example: a paragraph opens before the TOC field with the plain paragraph configuration
        /// active, and its end tag arrives after the field has begun.
        /// ProcessDispatchConfigurationConsideringToc sends that end tag to the plain
        /// configuration. The mirror case, where a paragraph opens inside the field and ends after
        /// it, is handled by the check below.
        /// </summary>
        public virtual void ProcessParagraphEntityDispatchConfiguration(Entity entity)
        {
            if (IsInsideTableOfContent())
            {
                ProcessDispatchConfigurationConsideringToc(entity);
                return;
            }

            // Outside the field, an end tag still goes to the table of contents configuration
            // while that configuration is active. Start tags and other entities use the plain
            // configuration.
            if (OnlyParagraphEndTagIsOutsideTocField() && IsEndTagEntity(entity))
            {
                ProcessParagraphInsideTocDispatchConfiguration(entity);
                return;
            }

            ProcessParagraphDispatchConfiguration(entity);
        }

        private bool IsInsideTableOfContent()
        {
            // The comparison is exact and case-sensitive, and any other field token counts as
            // outside the field.
            return _complexFieldParserContext.LastParsedFieldTokenValue == "TOC";
        }

        private void ProcessDispatchConfigurationConsideringToc(Entity entity)
        {
            // Inside the field, everything uses the table of contents configuration except an end
            // tag that arrives while the plain paragraph configuration is active.
            if (OnlyParagraphEndTagIsInsideTocField() && IsEndTagEntity(entity))
            {
                ProcessParagraphDispatchConfiguration(entity);
                return;
            }

            ProcessParagraphInsideTocDispatchConfiguration(entity);
        }

        private static bool IsEndTagEntity(Entity entity)
        {
            return entity.EntityType == EntityType.EndTag;
        }

        /// <summary>
        /// Tests only the type of the active configuration; the caller adds the end-tag condition.
        /// </summary>
        private bool OnlyParagraphEndTagIsOutsideTocField()
        {
            return _activeDispatch.Configuration is ParagraphInsideTableOfContentDispatchConfiguration;
        }

        private bool OnlyParagraphEndTagIsInsideTocField()
        {
            return _activeDispatch.Configuration is ParagraphDispatchConfiguration;
        }

        private void ProcessParagraphDispatchConfiguration(Entity entity)
        {
            _activeDispatch.Process(entity.EntityType, _paragraphDispatchConfiguration);
        }

        private void ProcessParagraphInsideTocDispatchConfiguration(Entity entity)
        {
            _activeDispatch.Process(entity.EntityType, _paragraphInsideTableOfContentDispatchConfiguration);
        }

        /// <summary>
        /// Inserted run content has no end-tag exception: the field state alone picks the
        /// configuration, so a start tag and its end tag can go to different configurations when
        /// the field boundary falls between them.
        /// </summary>
        public virtual void ProcessInsertedRunEntityDispatchConfiguration(Entity entity)
        {
            if (IsInsideTableOfContent())
            {
                ProcessInsertedRunContentInsideTocDispatchConfiguration(entity);
                return;
            }

            ProcessInsertedRunDispatchConfiguration(entity);
        }

        private void ProcessInsertedRunContentInsideTocDispatchConfiguration(Entity entity)
        {
            _activeDispatch.Process(entity.EntityType, _insRunContentInsideTableOfContentDispatchConfiguration);
        }

        private void ProcessInsertedRunDispatchConfiguration(Entity entity)
        {
            _activeDispatch.Process(entity.EntityType, _insRunContentDispatchConfiguration);
        }

		/// <summary>
		/// Mirrors ProcessParagraphEntityDispatchConfiguration using the text run configurations.
		/// An end tag goes to whichever text run configuration is active when the field boundary
		/// lies between it and its start, and every other entity follows the field state.
		/// </summary>
		public virtual void ProcessTextRunEntityDispatchConfiguration(Entity entity)
		{
		    if (IsInsideTableOfContent())
		    {
		        ProcessTextRunEntityDispatchConfigurationConsideringToc(entity);
		        return;
		    }

		    if (OnlyTextRunEndTagIsOutsideTocField() && IsEndTagEntity(entity))
		    {
		        ProcessTextRunInsideTocDispatchConfiguration(entity);
		        return;
		    }

		    ProcessTextRunDispatchConfiguration(entity);
        }

        /// <summary>
        /// Example: a run opens outside the field with TextRunDispatchConfiguration active and ends
        /// inside it. Its end tag is routed to the plain text run configuration rather than the
        /// table of contents one.
        /// </summary>
        private void ProcessTextRunEntityDispatchConfigurationConsideringToc(Entity entity)
        {
            if (OnlyTextRunEndTagIsInsideTocField() && IsEndTagEntity(entity))
            {
                ProcessTextRunDispatchConfiguration(entity);
                return;
            }

            ProcessTextRunInsideTocDispatchConfiguration(entity);
        }

        private bool OnlyTextRunEndTagIsInsideTocField()
        {
            return _activeDispatch.Configuration is TextRunDispatchConfiguration;
        }

        private bool OnlyTextRunEndTagIsOutsideTocField()
        {
            return _activeDispatch.Configuration is TextRunInsideTableOfContentDispatchConfiguration;
        }

        private void ProcessTextRunDispatchConfiguration(Entity entity)
        {
		    _activeDispatch.Process(entity.EntityType, _textRunDispatchConfiguration);
        }

		private void ProcessTextRunInsideTocDispatchConfiguration(Entity entity)
		{
		    _activeDispatch.Process(entity.EntityType, _textRunInsideTableOfContentDispatchConfiguration);
        }
	}
}
