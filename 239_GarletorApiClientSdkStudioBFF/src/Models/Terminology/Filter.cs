/*
 * A terminology filter with identity, a raw criteria string and a structured criteria object.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class Filter
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public bool? QuickFilter { get; set; }
		public string RawCriteria { get; set; }
		public FilterType? Type { get; set; }
		public Criteria CriteriaRequest { get; set; }
	}

	/// <summary>
	/// No converter is attached, so under default Json.NET settings these go out as 0 and 1 rather
	/// than by their EnumMember names.
	/// </summary>
	public enum FilterType
	{
		[System.Runtime.Serialization.EnumMember(Value = @"PREDEFINED")] PREDEFINED = 0,
		[System.Runtime.Serialization.EnumMember(Value = @"USER_DEFINED")] USER_DEFINED = 1
	}
}
