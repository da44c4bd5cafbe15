/*
 * Element, attribute and key names for reading and writing relationship files and the references
 * that point into them.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
	/// <summary>
	/// Contains constants that are used when reading RelationshipFiles.
	/// </summary>
	internal static class RelationshipFilesConstants
	{
		#region relationship file constants

		public const string RelationshipIdName = "Id";
		public const string RelationshipsName = "Relationships";
		public const string RelationshipName = "Relationship";
		public const string RelationshipTypeName = "Type";
		public const string RelationshipTargetName = "Target";
		/// <summary>
		/// Has the same value as ArchiveStructureConstants.RelationshipFileName.
		/// </summary>
		public const string RelationshipExtensionName = ".rels";
	    public const string RelationshipHighestId = "RelationshipHighestId";
        public const string CurrentParsedFileTag = "HFILE";
	    /// <summary>
	    /// Prefixed attribute that document elements use to point at a relationship, unlike the
	    /// unprefixed Id inside .rels files.
	    /// </summary>
	    public const string RelationshipId = "r:id";
	    #endregion
	}
}
