/*
 * Applies the change-language service to each markup entity and then writes the entity's string
 * form to the current text writer.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    internal class ChangeLanguageConsumer
    {
        /// <summary>
        /// The factory is called on every write, so each entity goes to whichever writer it returns
        /// at that moment.
        /// </summary>
        private readonly Func<TextWriter> _writer;
        private readonly ChangeLanguageService _service;

        public ChangeLanguageConsumer(
            Func<TextWriter> writer, 
            ChangeLanguageService service)
        {
            _writer = writer;
            _service = service;
        }

        public virtual void Consume(Entity entity)
        {
            // Runs before ToString so the written text includes whatever the service changes on
            // the entity.
            _service.ChangeEntityLanguage(entity);
            _writer().Write(entity.ToString());
        }
    }
}
