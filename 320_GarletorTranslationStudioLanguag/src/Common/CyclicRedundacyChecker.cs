/*
 * Computes a CRC-32C checksum of a file by reading the whole file into memory and hashing its
 * bytes in one call, so large files are loaded in full.
 */
using Force.Crc32;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
    /// <summary>
    /// Cycling redundancy checker implementaztion
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CyclicRedundacyChecker: ICyclicRedundacyChecker
    {
        public uint GetFileCRC(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            return Crc32CAlgorithm.Compute(bytes);
        }
    }
}
