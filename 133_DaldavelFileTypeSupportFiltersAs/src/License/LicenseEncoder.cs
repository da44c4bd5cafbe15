using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.License
{
    /// <summary>
    /// Helper class for converting DALDAVEL license files into a format acceptable by Aspose license class
    /// </summary>
    internal class LicenseEncoder
    {
        /// <summary>
        /// The encoded values will be placed in a sepecific file
        /// Please note that this file is built as an embedded resource to the project
        /// </summary>
        private const string EncodedFileName = "enc.dat";

        /// <summary>
        /// Encode and save Aspose license
        /// </summary>
        /// <param name="path">Aspose license path</param>
        /// <remarks>
        /// This function is only required once, do not use for production environment
        /// </remarks>
        internal string GenerateEncodedLicenseFile(string path)
        {
            //Read the file content
            string originalString = File.ReadAllText(path);
            //Apply special encoding
            string encodedString = EncodeDecodeLicense(originalString);

            // The encoded file is written beside the source licence, using the same fixed name
            // that GetEncodedLicense looks for.
            string newPath = Path.Combine(Path.GetDirectoryName(path), EncodedFileName);

            //Save the encoded file in the same location, this file has to be copied to the Licenses folder for the package to be released
            using (FileStream fs = new FileStream(newPath, FileMode.Create))
            using (StreamWriter writer = new StreamWriter(fs))
            {
                // FileMode.Create truncates any earlier encoded file, so running this again
                // overwrites it.
                writer.Write(encodedString);

                return newPath;
            }
        }

        /// <summary>
        /// Returns the decoded licence as a new MemoryStream that the caller owns and must dispose.
        /// It reads the first embedded resource whose name ends with the encoded file name, and
        /// First throws if there is none.
        /// </summary>
        internal Stream GetEncodedLicense()
        {
            //Get the encoded license file from embedded resources
            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            string resFileName = currentAssembly.GetManifestResourceNames().First(x => x.EndsWith(EncodedFileName));

            using (Stream resourceStream = currentAssembly.GetManifestResourceStream(resFileName))
            using (StreamReader reader = new StreamReader(resourceStream))
            {
                string encodedString = reader.ReadToEnd();
                //Apply client specific decoding
                string originalString = EncodeDecodeLicense(encodedString);

                // The stream is built from the decoded text rather than the resource stream, so it
                // stays valid after the reader and resource are disposed.
                return new MemoryStream(Encoding.UTF8.GetBytes(originalString));
            }
        }

        /// <summary>
        /// XOR with one constant is its own inverse, so this method both encodes and decodes.
        /// Applying it twice returns the input, and an empty input returns an empty string.
        /// </summary>
        internal string EncodeDecodeLicense(string input)
        {
            char[] ca = input.ToCharArray();
            string sResult = string.Empty;

            foreach (char t in ca)
                //Take each char and apply XOR operator and convert it to string to be decoded later
                sResult += ((char)(t ^ 0x5E)).ToString();

            return sResult;
        }
    }
}
