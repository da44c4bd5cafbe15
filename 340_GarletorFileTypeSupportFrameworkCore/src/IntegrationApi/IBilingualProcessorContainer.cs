/*
 * Declares how a component's chain of bilingual processors is edited and read: a processor can be
 * appended, inserted at an index, removed or listed.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Holds bilingual processors, chained in the order added.
    /// </summary>
    public interface IBilingualProcessorContainer
    {
        void AddBilingualProcessor(IBilingualContentProcessor processor);

        /// <summary>
        /// The index is a position in the chain, so inserting at 0 puts the processor first.
        /// </summary>
        void InsertBilingualProcessor(int index, IBilingualContentProcessor processor);

        void RemoveBilingualProcessor(IBilingualContentProcessor processor);

        IEnumerable<IBilingualContentProcessor> GetBilingualProcessors();
    }
}
