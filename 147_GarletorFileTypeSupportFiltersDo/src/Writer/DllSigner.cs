/*
 * Re-signs an assembly with a strong-name key file by running the sn.exe tool, which is stored as
 * embedded resources in this assembly. Sign checks that the key file exists, extracts the tool
 * files into a temporary filter directory and runs the tool. It then reads the tool's standard
 * output, deletes the directory, and only then throws if an error message was set. The key path is
 * fixed at construction, and each Sign call extracts fresh copies of the tool.
 */
using System;
using System.Diagnostics;
using System.IO;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Common;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Writer
{
    public class DllSigner
    {
        private static readonly string ResourcesBasePath = "Garletor.FileTypeSupport.Filters.DotNetLibraries.Signing.net4";
        /// <summary>
        /// All three files are written side by side into the same temporary directory before the
        /// executable runs.
        /// </summary>
        private static readonly string[] ResourcesList = {"sn.exe" , "sn.exe.config", "snrc.dll" };
        private static readonly string SigningExecutable = "sn.exe";
        private readonly string _privateKeyPath;

        public DllSigner(string privateKeyPath)
        {
            _privateKeyPath = privateKeyPath;
        }

        public void Sign(string assemblyPath)
        {
            // A null or empty key path is rejected before any file is extracted.
            if (string.IsNullOrEmpty(_privateKeyPath))
            {
                throw new FileTypeSupportException(StringResources.NoSignigingKey);
            }
            if (!File.Exists(_privateKeyPath))
            {
                throw new FileTypeSupportException(string.Format(StringResources.NoSigningKeyAtPath, _privateKeyPath));
            }

            string tempDirectory = GetTemporaryDirectoryForSigning();
            string pathToSigningExecutable = Path.Combine(tempDirectory, SigningExecutable);
            // Both paths are quoted so spaces survive. For example, out\a.dll and k.snk give ` -R
            // "out\a.dll" "k.snk"`, the sn.exe form that re-signs the assembly in place.
            string shellCommandParams = $" -R \"{ assemblyPath }\" \"{ _privateKeyPath }\"";
            string signingResponse = RunShellForSigning(pathToSigningExecutable, shellCommandParams);

            // Success is judged only by this phrase in standard output; the exit code is not read.
            bool signingSucceeded = signingResponse.Contains("successfully re-signed");
            string signingErrorMessage = "";
            if (!signingSucceeded)
            {
                // Both key-mismatch phrasings map to one localized message. Any other output is
                // appended verbatim to the unknown-error message.
                if(signingResponse.Contains("Key pair does not match public key")
                   || signingResponse.Contains("Public key of assembly did not match signing public key."))
                {
                    signingErrorMessage = StringResources.PublicKeyNotMatching;
                }
                else
                {
                    signingErrorMessage = StringResources.UnknownSigningError + ": " + signingResponse;
                }
            }

            // The directory is deleted before the throw below, so a reported signing failure still
            // removes the extracted tool.
            FileUtils.DeleteTempFilterDirectory(tempDirectory);

            if (!string.IsNullOrEmpty(signingErrorMessage))
            {
                throw new FileTypeSupportException(signingErrorMessage);
            }
        }

        private string RunShellForSigning(string shellCommand, string shellCommandArguments)
        {
            var process = new Process
            {
                StartInfo =
                {
                        FileName = shellCommand,
                        Arguments = shellCommandArguments,
                        WindowStyle = ProcessWindowStyle.Minimized,
                        CreateNoWindow = true,
                        RedirectStandardOutput = true,
                        UseShellExecute = false
                }
            };

            process.Start();
            process.WaitForExit();
            var signingResponse = process.StandardOutput.ReadToEnd();
            process.Close();
            return signingResponse;
        }

        private string GetTemporaryDirectoryForSigning()
        {
            string tempDirectory = FileUtils.GetTempFilterDirectory();
            foreach (string resourceName in ResourcesList)
            {
                // The resource name is the base path, a dot, and the file name, for example the
                // base path followed by ".sn.exe".
                Stream sourceStream = System.Reflection.Assembly.GetExecutingAssembly()
                    .GetManifestResourceStream(ResourcesBasePath + "." + resourceName);

                using (FileStream fileStream = File.Create(Path.Combine(tempDirectory, resourceName)))
                {
                    // Rewinds the resource stream to the start before copying it into the new
                    // file.
                    sourceStream.Seek(0, SeekOrigin.Begin);
                    sourceStream.CopyTo(fileStream);
                }
            }
            return tempDirectory;
        }
    }
}
