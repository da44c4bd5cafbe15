/*
 * Shared constant strings: two class identifiers in GUID form and the name of a documents folder.
 */
namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    internal static class Versions
    {
        public const string TermbaseDefinitionCLSID = "5422596E-3D67-4ECA-B877-D050F2F08E5B";

        public const string MultiTermApplicationCLSID = "7D28407C-C491-4F46-ACFA-4589BBA4E490";

        public const string StudioDocumentsFolderName = "Studio 2024";
    }
}
