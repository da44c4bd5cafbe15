using System;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser
{
    /// <summary>
    /// Reads a part's markup and publishes each entity, and the end of the part, to a dispatcher of
    /// its own that the given configuration sets up; parts may so be read inside one another.
    /// </summary>
    internal class DispatchingParserService
    {
        public virtual void Process(Func<Stream> openStream, IDispatcherConfiguration dispatcherConfiguration)
        {
            var dispatcher = new Dispatcher();
            dispatcherConfiguration.Configure(dispatcher);
            Process(openStream, dispatcher);
        }

        /// <summary>
        /// Publishes the part's entities to a dispatcher the caller set up, which may carry other
        /// messages about the part before and after them.
        /// </summary>
        public virtual void Process(Func<Stream> openStream, IDispatcher dispatcher)
        {
            using (var stream = openStream())
            using (var reader = new StreamReader(stream, Encoding.UTF8, true))
            {
                var markupReader = new MarkupReader(reader);
                Entity entity;
                do
                {
                    entity = markupReader.ReadEntity();
                    dispatcher.Publish(entity);
                }
                while (entity.EntityType != EntityType.None);
            }
        }
    }
}
