/*
 * Holds permission names as string constants, and each value equals its field name.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    /// <summary>
    /// Names of the termbase permissions the user management service is asked about.
    /// </summary>
    public static class TermbasePermissions
    {
        /// <summary>
        /// Because these are const, their values are copied into calling assemblies at compile
        /// time. Changing a value needs those assemblies rebuilt.
        /// </summary>
        public const string ConceptLevelRead = "ConceptLevelRead";
        public const string ConceptLevelWrite = "ConceptLevelWrite";
        public const string EditTermbase = "EditTermbase";
        public const string CopyEntry = "CopyEntry";
        public const string MergeEntry = "MergeEntry";
        public const string DeleteEntry = "DeleteEntry";
        public const string ChangeEntryClass = "ChangeEntryClass";
        public const string ImportEntries = "ImportEntries";
        public const string ExportEntries = "ExportEntries";
    }
}
