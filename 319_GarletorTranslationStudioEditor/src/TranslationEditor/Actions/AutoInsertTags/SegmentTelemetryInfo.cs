/*
 * Property bag holding words, characters, tag pairs and placeholder tags values, each stored as a
 * string with no validation.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.AutoInsertTags
{
	public class SegmentTelemetryInfo
	{
		public string Words { get; set; }
		public string Characters { get; set; }
		public string TagPairs { get; set; }
		public string PlaceholderTags { get; set; }
	}
}
