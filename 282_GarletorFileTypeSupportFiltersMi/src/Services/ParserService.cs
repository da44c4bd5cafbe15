/*
 * Reads entities one at a time from a markup reader over a stream, raising EntityParsed for each
 * and a ProgressUpdate percentage after it. Initialize must run before Parse and Dispose. Parse
 * loops until the reader returns an entity of type None, which is published too. Pause sets a flag
 * checked before each read, so a handler can stop the loop, and a later Parse call continues from
 * the reader's current position.
 */
using System;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
	internal class ParserService : IDisposable
	{
		#region members      
		private MarkupReader _parser;
		private bool _pause;
		private long _length;

		public event Action<Entity> EntityParsed;
		public event Action<byte> ProgressUpdate;
		#endregion

		#region methods
		public void Initialize(Stream stream, Encoding encoding)
		{
			_parser = new MarkupReader(new StreamReader(stream, encoding), null);
			// The stream's length is kept as the denominator for progress percentages.
			_length = stream.Length; 
		}

        public void Parse()
        {
            // Clearing the flag lets a paused parse resume on the next call.
            _pause = false;
            Entity parsedEntity;
            
            do
            {
                if (_pause)
                {
                    return;
                }

                parsedEntity = _parser.ReadEntity();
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
                // Position is scaled to a percentage, for example 512 of 2048 gives 25.
                ProgressUpdate(Convert.ToByte(((float)parsedEntity.Position/ (float)_length) * 100));
            }
            else
            {
                // The end entity always reports 100.
                ProgressUpdate((byte) 100);
            }            
		}

		private void Publish(Entity parsedEntity)
		{
			if (EntityParsed == null)
			{
				return;
			}

			EntityParsed(parsedEntity);
		}

		public void Dispose()
		{
			_parser.Dispose();
		}
		#endregion
	}
}
