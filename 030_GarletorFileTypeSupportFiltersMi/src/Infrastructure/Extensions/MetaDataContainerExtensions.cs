using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions
{
    /// <summary>
    /// Copies key and value pairs onto metadata containers; existing keys are overwritten by
    /// SetMetaData.
    /// </summary>
    internal static class MetaDataContainerExtensions
    {
        /// <summary>
        /// Adds all the keys and values in the <paramref name="metadataCollection"/> to the <paramref name="metadataContainer"/>. Ignores a null <paramref name="metadataContainer"/>.
        /// </summary>
        public static void SetMetadataCollection(this IMetaDataContainer metadataContainer, IEnumerable<KeyValuePair<string,string>> metadataCollection)
        {
            if (metadataContainer == null) return;

            foreach (var metaData in metadataCollection)
            {
                metadataContainer.SetMetaData(metaData.Key, metaData.Value);
            }
        }

        /// <summary>
        /// Sets the metadata properties from the abstractTag into the metaDataContainer. Ignores all null arguments.
        /// </summary>
        public static void SetMetadataCollectionWithAbstractTagMetadata(this IMetaDataContainer metadataContainer, IAbstractTag abstractTag)
        {
            // A null container is handled inside SetMetadataCollection, so both arguments may be
            // null.
            if (abstractTag == null) return;
            
            SetMetadataCollection(metadataContainer, abstractTag.TagProperties.MetaData);
        }
    }
}
