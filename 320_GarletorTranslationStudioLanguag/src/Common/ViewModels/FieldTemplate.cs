namespace Garletor.TranslationStudio.LanguageCloud.Common.ViewModels
{
	/// <summary>
	/// A cloud field template as the translation memory pages list it; the Location fields and IsTmSpecific can only
	/// be set inside this assembly.
	/// </summary>
	public class FieldTemplate
	{
		public string Name { get; set; }
		public string Id { get; set; }
		public bool IsTmSpecific { get; internal set; }
		public string LocationId { get; internal set; }
		public string LocationName { get; internal set; }
		public string LocationPath { get; internal set; }
	}
}
