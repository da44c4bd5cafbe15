using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser.FeatureHandlers;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    /// <summary>
    /// Collects the parts the parser writes. With feature handlers, parts wait in <see cref="Buffer"/> while a
    /// handler needs to see more before it can move them (a footnote, a note, a cross-reference source, ...);
    /// then the handlers move them and they are done with.
    /// </summary>
    internal sealed class BufferStorer
    {
        private readonly FeatureHandlersManager handlers;

        public BufferStorer(IPropertiesFactory propertiesFactory)
        {
            PropertiesFactory = propertiesFactory;
            Buffer = new List<IcmlParts>();
        }

        public BufferStorer(IPropertiesFactory propertiesFactory, StylesManager stylesManager, TagParser tagParser)
            : this(propertiesFactory)
        {
            handlers = new FeatureHandlersManager(Buffer, stylesManager, stylesManager.Settings, tagParser);
        }

        public IPropertiesFactory PropertiesFactory { get; private set; }

        /// <summary>
        /// Parts that wait for the feature handlers.
        /// </summary>
        public List<IcmlParts> Buffer { get; private set; }

        public void WriteStructureTag(IcmlParts part)
        {
            Write(part);
        }

        public void WriteText(string text)
        {
            Write(new IcmlParts(TypeOutput.Text, new TagInfo { Text = text }));
        }

        public void WriteContext(IContextProperties contextProperties)
        {
            Write(new IcmlParts(TypeOutput.ContextInfo, new TagInfo()) { ContextProperties = contextProperties });
        }

        /// <summary>
        /// Adds a part; the handlers see it, and when none needs to wait, they move the parts and they are released.
        /// </summary>
        public void Write(IcmlParts part)
        {
            Buffer.Add(part);
            if (handlers == null)
            {
                Release();
                return;
            }

            handlers.CheckState(part);
            if (!handlers.NeedDelay)
            {
                handlers.MoveTags(false);
                Release();
            }
        }

        /// <summary>
        /// At the end of the document: the handlers move what still waits, and all of it is released.
        /// </summary>
        public void Flush()
        {
            if (handlers != null)
            {
                handlers.CheckBuildingBlocks();
                handlers.MoveTags(true);
            }
            Release();
        }

        private void Release()
        {
            Buffer.Clear();
        }
    }
}
