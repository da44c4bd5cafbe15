/*
 * Holds the file type id that the component builder and the preview component share.
 */
namespace Garletor.FileTypeSupport.Native.RTF
{
    internal static class Constants
    {
        public const string FileTypeId = "RTF v 2.0.0.0";
    }
}
