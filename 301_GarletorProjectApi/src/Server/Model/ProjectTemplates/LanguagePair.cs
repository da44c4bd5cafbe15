namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// A language pair of a translation memory and its translation unit count.
	/// </summary>
	public class LanguagePair
	{
		public string Source { get; set; }

		public string Target { get; set; }

		public int TuCount { get; set; }
	}
}
