/*
 * Copies each key and value of a metadata dictionary onto a tag or any other metadata container.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.Universal
{
    static class UniversalHelpers
    {
        public static void StoreMetadataTo(Dictionary<string, string> metadata, IMetaDataContainer tagInfo)
        {
            // A null dictionary leaves the container unchanged.
            if (metadata == null)
            {
                return;
            }

            foreach (KeyValuePair<string, string> val in metadata)
            {
                tagInfo.SetMetaData(val.Key, val.Value);
            }
        }
    }
}
