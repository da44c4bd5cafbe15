/*
 * Copies key/value pairs onto a metadata container, either from a given collection or from a tag's
 * own metadata.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Extensions
{
    internal static class MetaDataContainerExtensions
    {
        public static void SetMetadataCollection(this IMetaDataContainer metadataContainer, IEnumerable<KeyValuePair<string, string>> metadataCollection)
        {
            if (metadataContainer == null)
                return;

            // Pairs go to SetMetaData one by one in collection order, with no de-duplication of
            // keys.
            foreach (var metadata in metadataCollection)
            {
                metadataContainer.SetMetaData(metadata.Key, metadata.Value);
            }
        }

        public static void SetMetadataCollectionWithAbstractTagMetadata(this IMetaDataContainer metadataContainer, IAbstractTag abstractTag)
        {
            if (abstractTag == null)
                return;

            // A null tag copies nothing, and a null container is caught by SetMetadataCollection.
            SetMetadataCollection(metadataContainer, abstractTag.TagProperties.MetaData);
        }
    }
}
