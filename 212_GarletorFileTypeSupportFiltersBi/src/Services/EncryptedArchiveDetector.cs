/*
 * Decides whether a file is an encrypted workbook: a file that does not exist gives false,
 * otherwise the whole file is read into memory, its first eight bytes must equal the signature,
 * and the stream name must occur anywhere in the bytes.
 */
using System.IO;
using System.Linq;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services
{
    /// <summary>
    /// An encrypted Office Open XML document is a compound file (its signature D0 CF 11 E0 A1 B1 1A E1) whose
    /// directory names the "EncryptedPackage" stream.
    /// </summary>
    internal class EncryptedArchiveDetector : IEncryptedArchiveDetector
    {
        private static readonly byte[] CompoundFileSignature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
        /// <summary>
        /// Encoding.Unicode gives UTF-16 little-endian, two bytes per character, so the
        /// 16-character name becomes a 32-byte pattern.
        /// </summary>
        private static readonly byte[] EncryptedPackageName = Encoding.Unicode.GetBytes("EncryptedPackage");

        public bool ArchiveHasEncryptedFormat(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            var content = File.ReadAllBytes(filePath);
            return content.Length >= CompoundFileSignature.Length
                   && content.Take(CompoundFileSignature.Length).SequenceEqual(CompoundFileSignature)
                   && IndexOf(content, EncryptedPackageName) >= 0;
        }

        private static int IndexOf(byte[] content, byte[] pattern)
        {
            // A plain scan: the last start is the content length minus the pattern length, so
            // start plus index never runs past the end; 100 bytes against 32 gives starts 0 to 68.
            for (var start = 0; start <= content.Length - pattern.Length; start++)
            {
                var index = 0;
                while (index < pattern.Length && content[start + index] == pattern[index])
                {
                    index++;
                }
                if (index == pattern.Length)
                {
                    return start;
                }
            }
            return -1;
        }
    }
}
