/*
 * Tests a file's metadata for the "#DALDAVEL_FC#" key; the key's value is never read.
 */
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.Core.Bcm.BcmConverters.Extensions;

public static class FileExtensions
{
    public static bool IsBcmFlatFile(this File file)
    {
        return file.Metadata.ContainsKey("#DALDAVEL_FC#");
    }
}
