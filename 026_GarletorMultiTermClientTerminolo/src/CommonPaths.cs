/*
 * Builds the default termbase folder path as Termbases inside a Studio 2024 folder in the user's
 * personal documents directory. Each property recomputes its path on every read, so nothing is
 * cached.
 */
using System;
using System.IO;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    internal static class CommonPaths
    {
        const string StudioMyDocumentsFolderName = "Studio 2024";

        public static string DefaultTermbasesLocation
        {
            get
            {
                // TermbaseCreator puts new termbases in this folder and creates it first if it is
                // absent.
                return Path.Combine(MyStudioDocumentsDirectory, "Termbases");
            }
        }

        static string MyStudioDocumentsDirectory
        {
            get
            {
                return Path.Combine(MyDocumentsDirectory, StudioMyDocumentsFolderName);
            }
        }

        static string MyDocumentsDirectory
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }
    }
}
