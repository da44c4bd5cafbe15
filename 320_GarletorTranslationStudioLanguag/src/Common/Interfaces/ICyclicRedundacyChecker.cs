/*
 * Computes an unsigned 32-bit CRC value for the file at a path.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface ICyclicRedundacyChecker
    {
        uint GetFileCRC(string path);
    }
}
