using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages
{
    /// <summary>
    /// Message published when a placeholder tag is met while writing a paragraph, giving routes
    /// access to its metadata.
    /// </summary>
    class PlaceholderFound : IMessage
    {
        public IPlaceholderTag Placeholder { get; }

        public PlaceholderFound(IPlaceholderTag placeholder)
        {
            Placeholder = placeholder;
        }

        /// <summary>
        /// Retrieves the Metadata with the specified Key from the <see cref="Placeholder"/>
        /// </summary>
        /// <param name="metaKey">Key to search in MetaData</param>
        public string GetMetadataValue(string metaKey)
        {
            // Returns whatever the tag properties give for a missing key; callers such as the
            // variable route check the key first.
            return Placeholder.Properties.GetMetaData(metaKey);
        }

        /// <summary>
        /// Checks if the specified metadata key is present in the <see cref="Placeholder"/>
        /// </summary>
        /// <param name="metaKey">Key to search in MetaData</param>
        public bool HasMetadataKey(string metaKey)
        {
            return Placeholder.Properties.MetaDataContainsKey(metaKey);
        }
    }
}
