/*
 * Holds the "tqe-" prefix used to name TQE metadata.
 */
namespace Garletor.TranslationStudio.Common.TQE
{
    public static class TqeConstants
    {
        public const string TqeMetadataPrefix = "tqe-";
    }
}
