namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The limits a translation unit is checked against before it is stored; null for no limit.
	/// </summary>
	public class TuLimitsValidatorSettings
	{
		public int? SegmentLengthLimit { get; set; }

		public int? TagNestingLimit { get; set; }

		public int? FieldsLimit { get; set; }

		public int? PicklistValuesLimit { get; set; }
	}
}
