/*
 * Routes Word markup entities to the dispatch configuration for paragraphs, inserted runs or text
 * runs by passing the entity type and the chosen configuration to the shared
 * ActiveDispatchRoutesService. The three methods differ only in which configuration they hand
 * over. The caller decides which method fits the entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class ProcessDispatchConfigurationService
    {
        /// <summary>
        /// Shared route service used by all three methods; the configurations are only ever passed
        /// into it.
        /// </summary>
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly ParagraphDispatchConfiguration _paragraphDispatchConfiguration;
        private readonly InsertedRunContentDispatchConfiguration _insRunContentDispatchConfiguration;
        private readonly TextRunDispatchConfiguration _textRunDispatchConfiguration;

        public ProcessDispatchConfigurationService(ActiveDispatchRoutesService activeDispatch, ParagraphDispatchConfiguration paragraphDispatchConfiguration, InsertedRunContentDispatchConfiguration insRunContentDispatchConfiguration, TextRunDispatchConfiguration textRunDispatchConfiguration)
        {
            _activeDispatch = activeDispatch;
            _paragraphDispatchConfiguration = paragraphDispatchConfiguration;
            _insRunContentDispatchConfiguration = insRunContentDispatchConfiguration;
            _textRunDispatchConfiguration = textRunDispatchConfiguration;
        }

        /// <summary>
        /// No check on the entity's name is made here, so calling this for a non-paragraph entity
        /// still applies the paragraph configuration.
        /// </summary>
        public virtual void ProcessParagraphDispatchConfiguration(Entity entity)
        {
            _activeDispatch.Process(entity.EntityType, _paragraphDispatchConfiguration);
        }

        public virtual void ProcessInsertedRunDispatchConfiguration(Entity entity)
        {
            // Only the entity's type (such as start or end tag) is passed on, never its name or
            // other fields.
            _activeDispatch.Process(entity.EntityType, _insRunContentDispatchConfiguration);
        }

        public virtual void ProcessTextRunDispatchConfiguration(Entity entity)
        {
            _activeDispatch.Process(entity.EntityType, _textRunDispatchConfiguration);
        }
    }
}
