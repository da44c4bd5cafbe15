using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// Holds bilingual processors in the order content passes through them.
    /// </summary>
    public abstract class AbstractBilingualProcessorContainer : IBilingualProcessorContainer
    {
        private readonly List<IBilingualContentProcessor> _processors = new List<IBilingualContentProcessor>();

        public void AddBilingualProcessor(IBilingualContentProcessor processor) => _processors.Add(processor);

        public void InsertBilingualProcessor(int index, IBilingualContentProcessor processor) => _processors.Insert(index, processor);

        public void RemoveBilingualProcessor(IBilingualContentProcessor processor) => _processors.Remove(processor);

        public IEnumerable<IBilingualContentProcessor> GetBilingualProcessors() => _processors.ToArray();

        /// <summary>
        /// Links the processors, in order, in front of the handler and returns the first (the handler when there are
        /// none).
        /// </summary>
        public static IBilingualContentHandler Chain(IEnumerable<IBilingualContentProcessor> processors, IBilingualContentHandler last)
        {
            var chain = new List<IBilingualContentProcessor>(processors);
            var next = last;
            for (var i = chain.Count - 1; i >= 0; i--)
            {
                chain[i].Output = next;
                next = chain[i];
            }
            return next;
        }
    }
}
