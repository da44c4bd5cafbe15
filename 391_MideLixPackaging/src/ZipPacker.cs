/*
 * Opens add-on packages as zip archives. Each public method opens the archive by path and closes
 * it before returning, so no state is shared between calls and they may run in any order.
 * ReadPackage parses manifest.xml, Verify rebuilds the signed byte sequence and checks it with the
 * certificate's RSA key, and Unpack writes every file but the signature into a folder.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace MideLix.Packaging
{
    /// <summary>
    /// A package is a zip file. Besides the plug-in's files it holds manifest.xml and, when signed,
    /// signature.bin: an RSA SHA-256 signature over the package's other entries, each as its name and
    /// content, in name order.
    /// </summary>
    internal class ZipPacker : IDrarovexPacker
    {
        private const string SignatureEntryName = "signature.bin";

        public IPackageManifest ReadPackage(string packagePath)
        {
            using (var archive = ZipFile.OpenRead(packagePath))
            {
                // A package without a manifest throws rather than yielding a null manifest.
                var entry = archive.GetEntry(PackageManifest.EntryName)
                            ?? throw new InvalidDataException($"{packagePath} has no {PackageManifest.EntryName}.");
                using (var stream = entry.Open())
                {
                    return new PackageManifest(packagePath, stream);
                }
            }
        }

        public VerificationResult Verify(string packagePath, X509Certificate2 certificate)
        {
            // A null certificate is answered before the file is opened, so the package is not read
            // at all.
            if (certificate == null)
            {
                return VerificationResult.VerificationUnavailable;
            }

            using (var archive = ZipFile.OpenRead(packagePath))
            {
                var signatureEntry = archive.GetEntry(SignatureEntryName);
                if (signatureEntry == null)
                {
                    return VerificationResult.Unsigned;
                }

                var signature = ReadAll(signatureEntry);
                // Example: entries "b.dll" and "a.txt" give the bytes of "a.txt", its content,
                // "b.dll", its content, with nothing between a name and its content.
                var content = SignedContent(archive);
                using (var rsa = certificate.GetRSAPublicKey())
                {
                    // A certificate whose key is not RSA gives null here and is reported as
                    // unavailable, not as a failure.
                    if (rsa == null)
                    {
                        return VerificationResult.VerificationUnavailable;
                    }

                    // Hash and padding must match the signer's, or every signed package gives
                    // Failure.
                    return rsa.VerifyData(content, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                        ? VerificationResult.Success
                        : VerificationResult.Failure;
                }
            }
        }

        public void Unpack(string packagePath, string targetFolder)
        {
            var root = Path.GetFullPath(targetFolder);
            using (var archive = ZipFile.OpenRead(packagePath))
            {
                // An entry with an empty Name is a folder entry, so it is skipped; folders are
                // made as files need them, below. The signature is not written out.
                foreach (var entry in archive.Entries.Where(e => e.Name.Length > 0 && e.FullName != SignatureEntryName))
                {
                    var target = Path.GetFullPath(Path.Combine(root, entry.FullName));
                    // An entry such as "../x.dll" resolves above root and throws, which stops the
                    // unpack with the earlier entries already written.
                    if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidDataException($"{packagePath} holds {entry.FullName}, which points outside the package folder.");
                    }

                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    // Passing true replaces a file already in the folder.
                    entry.ExtractToFile(target, true);
                }
            }
        }

        private static byte[] SignedContent(ZipArchive archive)
        {
            using (var buffer = new MemoryStream())
            {
                // Ordinal order makes the bytes independent of the order in the zip and of
                // culture. Unlike Unpack, folder entries are kept here and add only their name.
                foreach (var entry in archive.Entries.Where(e => e.FullName != SignatureEntryName).OrderBy(e => e.FullName, StringComparer.Ordinal))
                {
                    var name = System.Text.Encoding.UTF8.GetBytes(entry.FullName);
                    buffer.Write(name, 0, name.Length);
                    var content = ReadAll(entry);
                    buffer.Write(content, 0, content.Length);
                }

                return buffer.ToArray();
            }
        }

        private static byte[] ReadAll(ZipArchiveEntry entry)
        {
            using (var stream = entry.Open())
            using (var memory = new MemoryStream())
            {
                // The whole entry is held in memory.
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
