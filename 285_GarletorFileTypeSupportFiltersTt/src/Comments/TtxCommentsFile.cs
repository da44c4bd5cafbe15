/*
 * Enums shared by the comment types: text context, tag kind, location type, segment side and
 * severity. Severity pins Invalid to 100, leaving Undefined through High at 0 to 3.
 */
using System.Xml.Serialization;

namespace Garletor.FileTypeSupport.Filters.Ttx.Comments
{
public enum EContext {
	Neutral,
	Source,
	Target,
	InvalidContext
}

public enum ETagType {
	Standalone,
	Start,
	End
}

public enum teLocationType { 
	teLocationTypeUndefined,
	teLocationTypeSource,
	teLocationTypeTarget,
	teLocationTypeBilingual,
	teLocationTypeInvalid
};

public enum teSegmentReference {
	teSegmentReferenceNotInSegment,
	teSegmentReferenceSource,
	teSegmentReferenceTarget
};

public enum teSeverity{
	Undefined, 
	Low, 
	Medium,
	High,
	Invalid = 100
}

}
