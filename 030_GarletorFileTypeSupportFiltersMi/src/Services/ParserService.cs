/*
 * Reads entities one by one from a stream and raises EntityParsed and ProgressUpdate for each.
 * Initialize must run before Parse. Parse can be stopped with Pause and called again later. The
 * reader is kept between calls, so a second Parse continues where the first stopped.
 */
using System;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal class ParserService
    {
        private MarkupReader _markupReader;
        private bool _pause;
        private long _length;

        public event Action<Entity> EntityParsed;
        public event Action<byte> ProgressUpdate;

        public void Initialize(Stream stream, Encoding encoding)
        {
            _markupReader = new MarkupReader(new StreamReader(stream, encoding), null);
            // The length is read once here and used as the denominator for every progress value.
            _length = stream.Length;
        }

        public void Parse()
        {
            Entity parsedEntity;

            do
            {
                // The flag is checked before each read, so a Pause from an EntityParsed handler
                // stops before the next entity. The flag is also cleared here, so a later Parse
                // runs normally.
                if (_pause)
                {
                    _pause = false;
                    return;
                }

                parsedEntity = _markupReader.ReadEntity();

                Publish(parsedEntity);
                NotifyUpdate(parsedEntity);
            }
            while (parsedEntity.EntityType != EntityType.None);
        }

        public virtual void Pause()
        {
            _pause = true;
        }

        private void NotifyUpdate(Entity parsedEntity)
        {
            if (ProgressUpdate == null)
            {
                return;
            }

            if (parsedEntity.EntityType != EntityType.None)
            {
                // Progress is position over length as a percentage, e.g. position 512 in a
                // 2048-byte stream gives 25.
                ProgressUpdate(Convert.ToByte((parsedEntity.Position/(float)_length)*100));
                return;
            }

            ProgressUpdate(100);
        }

        private void Publish(Entity parsedEntity)
        {
            if (EntityParsed == null)
            {
                return;
            }

            EntityParsed(parsedEntity);
        }
    }
}
