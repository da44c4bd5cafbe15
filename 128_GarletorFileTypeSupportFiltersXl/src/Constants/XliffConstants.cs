/*
 * Holds the fixed strings the XLIFF 2 filter shares: a file type definition identifier, prefixes
 * for custom marked-span ids, and attribute names of XLIFF 2 inline elements and of its fs and slr
 * modules. All members are const, so C# compiles their values into each caller.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Constants
{
	/// <summary>
	/// XLIFF constants
	/// </summary>
	internal static class XliffConstants
	{
		public const string FileTypeDefinitionId = "XLIFF 2.0 v 1.0.0.0";

		/// <summary>
		/// Neither prefix is a prefix of the other, so an id built for a comment marked span can be
		/// told apart from a general custom marked span id.
		/// </summary>
		public const string CustomMarkedSpanCommentPrefix = "garletor-comment-";
		public const string CustomMarkedSpanPrefix = "garletor-mrk-";

		public const string CData = "CDATA";
		public const string Hex = "hex";

		/// <summary>
		/// In XLIFF 2, disp, dataRef, equiv and subFlows are attributes of ph. The Start and End
		/// forms belong to pc, whose opening and closing parts each carry their own value.
		/// </summary>
		public const string DisplayText = "disp";
		public const string DataReference = "dataRef";
		public const string EquivalentText = "equiv";
		public const string SubFlows = "subFlows";
		public const string DisplayTextStart = "dispStart";
		public const string DisplayTextEnd = "dispEnd";
		public const string DataReferenceStart = "dataRefStart";
		public const string DataReferenceEnd = "dataRefEnd";

		//common xliff attributes
		public const string Id = "id";
		public const string CanCopy = "canCopy";
		public const string CanDelete = "canDelete";
		public const string CanReorder = "canReorder";
		/// <summary>
		/// firstNo and no are the canReorder values other than yes, which has no constant here.
		/// </summary>
		public const string CanReorderFirstNo = "firstNo";
		public const string CanReorderNo = "no";
		public const string CanOverlap = "canOverlap";
		public const string CopyOf = "copyOf";
		public const string Type = "type";
		public const string SubType = "subType";
		public const string Translate = "translate";
		public const string Reference = "ref";
		public const string Value = "value";
		public const string EquivalentTextStart = "equivStart";
		public const string EquivalentTextEnd = "equivEnd";
		public const string SubFlowsStart = "subFlowsStart";
		public const string SubFlowsEnd = "subFlowsEnd";
		public const string Directionality = "dir";
		public const string Isolated = "isolated";
		public const string StartReference = "startRef";

		/// <summary>
		/// These names keep the fs: and slr: prefixes of the XLIFF 2 Format Style and Size and
		/// Length Restriction modules.
		/// </summary>
		public const string FormatStyle = "fs:fs";
		public const string SubFormatStyle = "fs:subFs";
		public const string StorageRestriction = "slr:storageRestriction";
		public const string SizeRestriction = "slr:sizeRestriction";
		public const string SizeInfo = "slr:sizeInfo";
		public const string SizeInfoReference = "slr:sizeInfoRef";
		public const string EquivalentStorage = "slr:equivStorage";
	}
}
