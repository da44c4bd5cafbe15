/*
 * Hides a text file by XOR-ing every character with a fixed value and restores it later.
 * GenerateEncodedLicenseFile writes the transformed text next to the source file, and
 * GetEncodedLicense reads an embedded resource ending in the same name and transforms it back into
 * a UTF-8 stream.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.AsposeLicense
{
    public class AsposeLicenseEncoder
    {
        const string EncodedFileName = "enc.dat";
        public string GenerateEncodedLicenseFile(string path)
        {
            string originalLicenseContent = File.ReadAllText(path);
            string encodedLicenseContent = EncodeDecodeLicense(originalLicenseContent);

            var dir = Path.GetDirectoryName(path);
            var encodedFile = Path.Combine(dir, EncodedFileName);
            // FileMode.Create overwrites any existing encoded file in that directory.
            using (FileStream f = new FileStream(encodedFile, FileMode.Create))
            {
                using (StreamWriter s = new StreamWriter(f))
                {
                    s.Write(encodedLicenseContent);
                    // Returning inside the using blocks still flushes and closes the writer before
                    // the caller gets the path.
                    return encodedFile;
                }
            }
        }

        public Stream GetEncodedLicense()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // First throws InvalidOperationException if no resource name ends with the encoded
            // file name.
            string resourceName = assembly.GetManifestResourceNames().First(x => x.EndsWith(EncodedFileName));
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (StreamReader reader = new StreamReader(stream))
            {
                var encodedContents = reader.ReadToEnd();
                var decodedContents = EncodeDecodeLicense(encodedContents);
                // The caller owns this stream.
                var result = new MemoryStream(Encoding.UTF8.GetBytes(decodedContents));
                return result;
            }
        }

        string EncodeDecodeLicense(string input)
        {
			var characters = input.ToCharArray();
			string result = string.Empty;
			foreach (char character in characters)
			{
				// XOR with the same value is its own inverse, so this method both encodes and
				// decodes: 'A' (65) ^ 94 = 31, and 31 ^ 94 = 65.
				result += ((char)(character ^ 94)).ToString();
			}
			return result;
		}
	}
}
